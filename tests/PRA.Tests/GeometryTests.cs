/*
 * Checks the program's geometry types against hand-worked answers: the order of matrix products,
 * rotation about an axis, D3 text parsing, the voxel lists of box, sphere and polygon regions, a
 * sphere's distance to a plane, and DoubleTrackBar's values. Each test builds its inputs directly
 * and compares them to traced numbers, with floating results held to nine places or a small
 * tolerance. The control test calls the bar's private handlers through the Ui helpers instead of
 * sending real input.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Valvivio.Vallerix.Tests.Ui;

// The forms under test share Windows Forms' one UI state: run the tests one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Valvivio.Vallerix.Tests
{
    public class GeometryTests
    {
        [Fact]
        public void RotateThenMoveAppliesRightmostFirst()
        {
            // Volume.ShiftRotate's order: move * rotation, so the point is turned first.
            TMatrix m = TMatrix.Move(10, 0, 0) * TMatrix.RotateZ(Math.PI / 2);
            D3 p = m.MovePoint(new D3(1, 0, 0));
            Assert.Equal(10, p.X, 9);
            Assert.Equal(1, p.Y, 9);
            Assert.Equal(0, p.Z, 9);
        }

        [Fact]
        public void RotateAboutUnnormalisedAxisMatchesRotateZ()
        {
            // MprForm rotates about D3.Outer(VecX, VecY), which is not of unit length.
            D3 axis = D3.Outer(new D3(2, 0, 0), new D3(0, 3, 0));
            D3 a = TMatrix.Rotate(axis, 0.3).MovePoint(new D3(1, 2, 3));
            D3 b = TMatrix.RotateZ(0.3).MovePoint(new D3(1, 2, 3));
            Assert.True((a - b).Length() < 1e-12);
        }

        [Fact]
        public void ParseReadsWhatToStringWrites()
        {
            D3 d = new D3(1.25, -3, 1e-7);
            // ToString's output parses back exactly; Parse accepts commas and runs of spaces as
            // separators, and two numbers throw.
            Assert.Equal(d, D3.Parse(d.ToString()));
            Assert.Equal(new D3(123.4, 53, 88821), D3.Parse("    123.4,  53   88821  "));
            // Parse6 reads two points from six numbers.
            D3[] two = D3.Parse6(d.ToString(3) + "  " + new D3(0, 1, 0).ToString(3));
            Assert.Equal(new D3(0, 1, 0), two[1]);
            Assert.Throws<FormatException>(() => D3.Parse("1 2"));
        }

        [Fact]
        public void BoxRoiHoldsEveryVoxelBetweenItsCorners()
        {
            // PhantomGenerator's "Box x1,y1,z1,x2,y2,z2" protocol line.
            Roi roi = new Roi(new D3(1, 2, 3), new D3(3, 3, 3), Roi.Shape.Box, "");
            I3[] p = roi.GetAllPoint();
            Assert.Equal(6, p.Length);
            Assert.Contains(new I3(3, 3, 3), p);
            Roi back = Roi.Parse(roi.ToString());
            Assert.Equal(roi.Points, back.Points);
        }

        [Fact]
        public void SphereRoiOfRadiusZeroIsOneVoxel()
        {
            Assert.Single(new Roi(new D3(5, 5, 5), 0.0, Roi.Shape.Sphere, "").GetAllPoint());
            // Radius 1 takes the centre and its six face neighbours; the diagonal voxels lie √2 or
            // more away.
            Assert.Equal(7, new Roi(new D3(5, 5, 5), 1.0, Roi.Shape.Sphere, "").GetAllPoint().Length);
        }

        [Fact]
        public void PolygonFillKeepsInsidePoints()
        {
            var square = new[] { new D2(0, 0), new D2(4, 0), new D2(4, 4), new D2(0, 4) }.ToList();
            // (2, 2) lies inside the 0..4 square and (5, 2) lies past its right edge; the points
            // come back with z = 0.
            var pts = Roi.GetAllPixelsInPolygon(square);
            Assert.Contains(new I3(2, 2, 0), pts);
            Assert.DoesNotContain(new I3(5, 2, 0), pts);
        }

        [Fact]
        public void SphereDistanceFromPlane()
        {
            // Test form's button53: the plane x + y + z = 1 and a sphere centred at (2, 2, 2).
            Sphere s = new Sphere(2, 2, 2, 2);
            // The plane through the three unit points is x + y + z = 1, and the centre's distance
            // from it is |2 + 2 + 2 - 1| / √3 = 5 / √3.
            Assert.Equal(5 / Math.Sqrt(3), s.DistanceFromPlane(new D3(1, 0, 0), new D3(0, 1, 0), new D3(0, 0, 1)), 9);
        }

        [Fact]
        public void DoubleTrackBarWithNoSubscriberTakesTypedAndDraggedValues()
        {
            using (var bar = new DoubleTrackBar())
            {
                field<TextBox>(bar, "tbLow").Text = "2.5";
                // Return commits the typed value.
                call(bar, "tbLow_KeyDown", null, new KeyEventArgs(Keys.Return));
                Assert.Equal(2.5, bar.Low);
                // Track position 5000 reads back as High = 5, a thousandth of the position.
                field<TrackBar>(bar, "barHigh").Value = 5000;
                call(bar, "barScroll", null, EventArgs.Empty);
                Assert.Equal(5, bar.High, 9);
                // A High below Minimum widens the range, as one above Maximum does.
                field<TextBox>(bar, "tbHigh").Text = "-5";
                call(bar, "tbHigh_KeyDown", null, new KeyEventArgs(Keys.Return));
                Assert.Equal(-5, bar.Minimum);
            }
        }
    }
}
