using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Valvivio.Vallerix.Tests.Ui;

namespace Valvivio.Vallerix.Tests
{
    public class SurfaceTests
    {
        [Fact]
        public void TestFormSmoothedSpherePhantomKeepsItsCounts()
        {
            // Test form, Digital Phantom tab: "Sphere 1 frame" (100 within r = 10 in 32³), plain
            // and with smoothing ticked; each opens a ViewForm.
            Func<bool, Volume> press = smoothing =>
            {
                using (var f = new Test())
                {
                    field<CheckBox>(f, "cbSmoothing").Checked = smoothing;
                    call(f, "button56_Click", null, EventArgs.Empty);
                }
                ViewForm view = Application.OpenForms.OfType<ViewForm>().Last();
                Volume v = field<Volume[]>(view, "vols")[0];
                view.Close();
                return v;
            };
            Volume plain = press(false);
            Volume smooth = press(true);
            Assert.Equal(100, plain.GetVal(25, 16, 16, 0));
            Assert.Equal(0, plain.GetVal(26, 16, 16, 0));
            // The Gaussian blurs the edge across r = 10 and keeps the total and the centre.
            Assert.InRange(smooth.GetVal(25, 16, 16, 0), 50, 70);
            Assert.InRange(smooth.GetVal(26, 16, 16, 0), 30, 50);
            Assert.Equal(100, smooth.GetVal(16, 16, 16, 0), 3);
            Assert.Equal(plain.Vd.Sum(), smooth.Vd.Sum(), 0);
        }

        [Fact]
        public void TestFormIslandLabelsStopAtTheVolumeEdges()
        {
            // Test form's button27 labels each island above 3 with countIslandsSub.
            Volume v = new Volume(4, 4, 2, 1, 1, 1, 1);
            v.SetVal(0, 0, 0, 0, 5);
            v.SetVal(3, 1, 0, 0, 5);
            v.SetVal(0, 2, 0, 0, 5);
            float[] a = new float[v.Length];
            using (var f = new Test())
            {
                call(f, "countIslandsSub", v, a, 0, 3f, 1);
                call(f, "countIslandsSub", v, a, 7, 3f, 2);
            }
            Assert.Equal(1, a[0]);
            // (3, 1, 0) and (0, 2, 0) are next to each other in memory only.
            Assert.Equal(2, a[7]);
            Assert.Equal(0, a[8]);
        }

        [Fact]
        public void CountRateSphereCountsOnlyForwardCrossingsOfTheHole()
        {
            // From the centre of R = 10, the hole of r = 6 in the cap plane z = 8 takes
            // (1 - 8 / 10) / 2 = 10% of the directions.
            using (var f = new CountRateForm())
            {
                field<TextBox>(f, "tbR").Text = "6";
                field<TextBox>(f, "tbLargeR").Text = "10";
                field<TextBox>(f, "tbx").Text = field<TextBox>(f, "tby").Text = field<TextBox>(f, "tbz").Text = "0";
                call(f, "button4_Click", null, EventArgs.Empty);
                Assert.InRange(double.Parse(field<TextBox>(f, "tbAns").Text), 0.89, 0.91);
            }
        }

        [Fact]
        public void SphereAreaNearFourPiRSquaredAndTheStlHoldsIt()
        {
            // Test form's miStl phantom: a sphere of r = 10 in 50³.
            Volume v = PhantomGenerator.Generate("Matrix 50,50,50\r\nBackground 0\r\nSphere 25,25,25,10,1");
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + "mc.stl");
            double area = new Surface(v, 1f).MarchingCubes(path);
            Assert.InRange(area / (4 * Math.PI * 100), 0.97, 1.05);

            // Read back: the same area, and a positive enclosed volume (normals point outward).
            double fileArea = 0, volume = 0;
            using (BinaryReader br = new BinaryReader(File.OpenRead(path)))
            {
                br.ReadBytes(80);
                int n = br.ReadInt32();
                for (int i = 0; i < n; i++)
                {
                    br.ReadBytes(12);
                    D3 a = new D3(br.ReadSingle(), br.ReadSingle(), br.ReadSingle());
                    D3 b = new D3(br.ReadSingle(), br.ReadSingle(), br.ReadSingle());
                    D3 c = new D3(br.ReadSingle(), br.ReadSingle(), br.ReadSingle());
                    br.ReadUInt16();
                    fileArea += D3.Outer(b - a, c - a).Length() / 2;
                    volume += D3.Inner(a, D3.Outer(b, c)) / 6;
                }
                Assert.Equal(br.BaseStream.Length, br.BaseStream.Position);
            }
            File.Delete(path);
            Assert.Equal(area, fileArea, 1);
            Assert.InRange(volume, 0.8 * 4 / 3d * Math.PI * 1000, 1.1 * 4 / 3d * Math.PI * 1000);
        }

        [Fact]
        public void TorusAreasOfTheThreeMethods()
        {
            // Test form's torus_sub phantom, smaller: R = 30, r = 10.
            Volume v = PhantomGenerator.Generate("Matrix 100,100,100\r\nBackground 0\r\nTorus 50,50,50,30,10,1\r\n");
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".stl");
            double real = 4 * Math.PI * Math.PI * 30 * 10;
            Assert.InRange(new Surface(v, 1f).MarchingCubes(path) / real, 0.97, 1.06);
            Assert.InRange(new Surface(v, 1f).MarchingTetrahedra(path) / real, 1.1, 1.3);
            // Voxel faces: each face counts whole, 16776 mm² for this torus.
            Assert.Equal(16776, new Surface(v, 1f).CreateBricks(path), 6);
            File.Delete(path);
        }
    }
}
