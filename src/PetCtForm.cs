/*
 * PetCtForm.cs
 * This is the main class of the PET/CT workstation.
 * */

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

namespace Valvivio.Vallerix
{
	public partial class PetCtForm : Form
	{
		#region controls
		IContainer components;
		MprPanel mprPanelA1;
		MenuStripEx menuStripEx1;
		ToolStripMenuItem miClut;
		StatusStrip statusStrip1;
		ToolStripStatusLabel lbRealLocation;
		TrackBar tbBrendRate;
		Timer tmrBlink;
		SaveFileDialog saveFileDialog1;
		ToolStripMenuItem miView;
		ToolStripMenuItem miTrilinearPet;
		MprPanel mprPanelA2;
		MprPanel mprPanelC1;
		MipPanel mipPanel1;
		ToolStripMenuItem miTrilinearCt;
		ToolStripMenuItem miUpsideDown;
		MprPanel mprPanelC2;
		TextBox tbPetScaleMax;
		OpenFileDialog openFileDialog1;
		Label label4;
		ToolStripMenuItem miLayout;
		ToolStripMenuItem miCrosslineVisibility;
		MprPanel mprPanelS1;
		MprPanel mprPanelS2;
		Label label5;
		Label label8;
		Label label1;
		Label label3;
		ToolStripMenuItem miSphereRoiVisibility;
		MprPanel mprPanelA3;
		Label label10;
		SplitContainer splitContainer1;
		Panel panel1;
		MprPanel mprPanelA4;
		ListView lvRoi;
		ColumnHeader columnHeader1;
		ColumnHeader columnHeader2;
		ColumnHeader columnHeader3;
		ColumnHeader columnHeader4;
		ButtonExEx btPlaceSphere;
		Timer tmrMip;
		ContextMenuStrip cmListViewSphere;
		ToolStripMenuItem cmEditSphere;
		ToolStripMenuItem cmDeleteSphere;
		MipPanel mipPanel2;
		ToolStripMenuItem miListViewRoiToClipboard;
		ColumnHeader columnHeader5;
		ColumnHeader columnHeader6;
		ColumnHeader columnHeader7;
		ColumnHeader columnHeader9;
		ColumnHeader columnHeader8;
		ButtonExEx btSphereDiameter5;
		ButtonExEx btSphereDiameter6;
		ButtonExEx btSphereDiameter1;
		ButtonExEx btSphereDiameter2;
		ButtonExEx btSphereDiameter3;
		ButtonExEx btSphereDiameter4;
		ButtonExEx btChangeScaleMax4;
		ButtonExEx btChangeScaleMax3;
		ButtonExEx btChangeScaleMax1;
		ButtonExEx btChangeScaleMax2;
		ButtonExEx btCTbone;
		ButtonExEx btCTlung;
		ButtonExEx btCtDefault;
		ButtonExEx btLtZoom;
		ButtonExEx btLtPan;
		ButtonExEx btRtNone;
		ButtonExEx btLtScroll;
		ButtonExEx btChangeScaleMax5;
		ButtonExEx btChangeScaleMax6;
		ButtonExEx btLtNone;
		ToolStripMenuItem miLvroiUpdate;
		ToolStripMenuItem cmThisIsLiver;
		ToolStripMenuItem cmThisIsBloodPool;
		ColumnHeader columnHeader10;
		ButtonExEx btRtPan;
		ButtonExEx btRtZoom;
		ButtonExEx btRtScroll;
		ButtonExEx btCTother;
		ColumnHeader columnHeader11;
		ColumnHeader columnHeader12;
		ButtonExEx btAxisYdec;
		TextBox tbAxisY;
		ButtonExEx btAxisYinc;
		ButtonExEx btAxisXinc;
		ButtonExEx btAxisXdec;
		TextBox tbAxisX;
		ButtonExEx btAxisZinc;
		ButtonExEx btAxisZdec;
		TextBox tbAxisZ;
		ToolStripMenuItem miPreference;
		MprPanel mprPanelS4;
		MprPanel mprPanelS3;
		MprPanel mprPanelC4;
		MprPanel mprPanelC3;
		ToolStripMenuItem miRoiListVisible;
		ToolStripMenuItem cmThisIsTumor;
		ToolStripMenuItem cmThisIsBladder;
		ToolStripMenuItem cmThisIsNonspecific;
		ToolStripSeparator toolStripSeparator2;
		ToolStripMenuItem cmThisIsBrain;
		ToolStripSeparator toolStripSeparator3;
		ButtonExEx btSphereDiameter7;
		ButtonExEx btSphereDiameter8;
		ToolStripMenuItem toolStripMenuItem1;
		ToolStripSeparator toolStripSeparator1;
		ToolStripMenuItem toolStripMenuItem2;
		ToolStripMenuItem toolStripMenuItem3;
		ToolStripMenuItem toolStripMenuItem4;
		#endregion

		#region Panels
		List<MprPanel> panels;	// All instances of MprPanel class.
		List<List<MprPanel>> panelGroup;

		MprPanel panelWithMouseCursor;
		#endregion

		#region data
		/// <summary>
		/// Vpet and Vlabel are read with the same index i throughout this file, so the code relies
		/// on them holding the same number of voxels laid out in the same order.
		/// </summary>
		Volume Vct, Vpet, Vlabel;
		
		#endregion
		Point previousMousePosition;

		#region ellipsoid ROI
		/// <summary>
		/// Holds full axis lengths, not semi-axes. addNewEllipsoidRoi halves it, and the list view
		/// doubles the semi-axes again for display.
		/// </summary>
		D3 CurrentEllipsoidAxes;
		MprPanel panelOnWhichPolygonIsDrawing;
		bool isPolygonColumn;
		#endregion

		#region undo and redo
		Stack<RunLengthEncoding> HistoryForUndo;
		Stack<RunLengthEncoding> HistoryForRedo;
		#endregion

		#region mouse event processing
		Action<MprPanel, MouseEventArgs> mouseLtDown;		// left button of mouse pushed down.
		Action<MprPanel, MouseEventArgs> mouseRtDown;		// right button of mouse pushed down.
		Action<MprPanel, MouseEventArgs> mouseMdDown;		// middle button of mouse pushed down.
		Action<MprPanel, MouseEventArgs> mouseMove;
		Action<MprPanel, MouseEventArgs> mouseLtMove;	
		Action<MprPanel, MouseEventArgs> mouseRtMove;
		Action<MprPanel, MouseEventArgs> mouseMdMove;
		Action<MprPanel, MouseEventArgs> mouseMdMoveWCtrl;
		Action<MprPanel, MouseEventArgs> mouseLtUp;
		Action<MprPanel, MouseEventArgs> mouseRtUp;
		Action<MprPanel, MouseEventArgs> mouseMdUp;
		Action<MprPanel, MouseEventArgs> mouseDbClick;
		#endregion

		#region constants
		readonly int NONTUMOR = 0;
		#endregion

		bool readyToDraw;
		/// <summary>
		/// Read by changeLayoutFromText. Rows are separated by ';', and each row is a panel name
		/// followed by four percentages of panel1: left, top, right and bottom.
		/// </summary>
		string layoutText;

		#region changing layout
		/// <summary>
		/// Sets Visible to true for every panel in the panels list that appears in visiblePanels
		/// and false for all the others, so each layout method below only has to size and place its
		/// own panels. The mipPanel entries can sit in an MprPanel array because MipPanel converts
		/// to MprPanel.
		/// </summary>
		void showOnly(MprPanel[] visiblePanels)
		{
			foreach (MprPanel m in panels)
			{
				if (visiblePanels.Contains(m))
				{
					m.Visible = true;
				}
				else
				{
					m.Visible = false;
				}
			}
		}
		/// <summary>
		/// Lays out a two-by-two grid: A1 at top left, A4 at top right, A3 at bottom left and
		/// mipPanel2 at bottom right. With panel1 1000 pixels wide and space of 4, each cell is
		/// (1000 - 8) / 2 = 496 pixels wide.
		/// </summary>
		void changeLayoutAxiMip()
		{
			mprPanelA1.Location = new Point(0, 0);
			int x = (panel1.Width - 2 * space) / 2;
			int y = (panel1.Height - 2 * space) / 2;
			mprPanelA1.Size = mprPanelA3.Size = mprPanelA4.Size = mipPanel2.Size = new Size(x, y);
			mprPanelA4.Location = new Point(mprPanelA1.Right + space, mprPanelA1.Top);
			mprPanelA3.Location = new Point(mprPanelA1.Left, mprPanelA1.Bottom + space);
			mipPanel2.Location = new Point(mprPanelA4.Left, mprPanelA3.Top);
			showOnly(new MprPanel[]{ mprPanelA1, mprPanelA3, mprPanelA4, mipPanel2 });
		}
		/// <summary>
		/// Builds the same two-by-two grid as changeLayoutAxiMip, but with the C panels in place of
		/// the A panels.
		/// </summary>
		void changeLayoutCorMip1()
		{
			mprPanelC1.Location = new Point(0, 0);
			int x = (panel1.Width - 2 * space) / 2;
			int y = (panel1.Height - 2 * space) / 2;
			mprPanelC1.Size = mprPanelC3.Size = mprPanelC4.Size = mipPanel2.Size = new Size(x, y);
			mprPanelC4.Location = new Point(mprPanelC1.Right + space, mprPanelC1.Top);
			mprPanelC3.Location = new Point(mprPanelC1.Left, mprPanelC1.Bottom + space);
			mipPanel2.Location = new Point(mprPanelC4.Left, mprPanelC3.Top);
			showOnly(new MprPanel[]{ mprPanelC1, mprPanelC3, mprPanelC4, mipPanel2 });
		}
		/// <summary>
		/// Places four panels side by side in one row, each a quarter of panel1's width minus the
		/// gaps, at the full height minus space.
		/// </summary>
		void changeLayoutCorMip2()
		{
			mprPanelC1.Location = new Point(0, 0);
			int x = (panel1.Width - 4 * space) / 4;
			int y = panel1.Height - space;
			mprPanelC1.Size = mprPanelC3.Size = mprPanelC4.Size = mipPanel2.Size = new Size(x, y);
			mprPanelC3.Location = new Point(mprPanelC1.Right + space, mprPanelC1.Top);
			mprPanelC4.Location = new Point(mprPanelC3.Right + space, mprPanelC1.Top);
			mipPanel2.Location = new Point(mprPanelC4.Right + space, mprPanelC1.Top);
			showOnly(new MprPanel[]{ mprPanelC1, mprPanelC3, mprPanelC4, mipPanel2 });
		}
		void changeLayoutSagMip()
		{
		}
		/// <summary>
		/// Every panel is hidden first, so only the panels named in layoutText end up visible. A
		/// panel name that matches no panel is skipped silently, and a name shared by several
		/// panels positions each of them.
		/// </summary>
		void changeLayoutFromText()
		{
			foreach (MprPanel m in panels)
				m.Visible = false;
			foreach (string row in layoutText.Split(';'))
			{
				// Shortens runs of two or three spaces to one, so that Split(' ') gives the name
				// followed by the numbers.
				string row2 = row.Trim(' ').Replace("   ", " ").Replace("  ", " ");
				List<string> stringInRow = row2.Split(' ').ToList();
				string name = stringInRow[0].Trim();
				stringInRow.RemoveAt(0);
				// double.Parse throws on any field that is not a number, and the indexing below
				// throws if a row has fewer than four numbers.
				List<double> doubleInRow = stringInRow.ConvertAll(new Converter<string, double>(delegate(string x) { return double.Parse(x); }));
				foreach (MprPanel mp in panels.FindAll(delegate(MprPanel x) { return x.Name == name; }))
				{
					mp.Visible = true;
					mp.Left = (int)(panel1.Width * doubleInRow[0] / 100);
					mp.Top  = (int)(panel1.Height * doubleInRow[1] / 100);
					// The third and fourth numbers are right and bottom edges, so the size is the
					// edge minus Left or Top. For "mprPanelA1 10 0 50 50" on an 800-pixel-wide
					// panel1, Left = 80 and Width = 400 - 80 = 320.
					mp.Width = (int)(panel1.Width * doubleInRow[2] / 100 - mp.Left);
					mp.Height = (int)(panel1.Height * doubleInRow[3] / 100 - mp.Top);
				}
			}
		}
		/// <summary>
		/// Three panels in one row, each a third of the width: axial, coronal, then mipPanel2.
		/// </summary>
		void changeLayoutAxiCorMip()
		{
			mprPanelA1.Location = new Point(0, 0);
			int x = (panel1.Width - 3 * space) / 3;
			int y = panel1.Height - space;
			mprPanelA1.Size = mprPanelC1.Size = mipPanel2.Size = new Size(x, y);
			mprPanelC1.Location = new Point(mprPanelA1.Right + space, mprPanelA1.Top);
			mipPanel2.Location = new Point(mprPanelC1.Right + space, mprPanelA1.Top);
			showOnly(new MprPanel[]{ mprPanelA1, mprPanelC1, mipPanel2 });
		}
		void changeLayoutAxiSagMip()
		{
			mprPanelA1.Location = new Point(0, 0);
			int x = (panel1.Width - 3 * space) / 3;
			int y = panel1.Height - space;
			mprPanelA1.Size = mprPanelS1.Size = mipPanel2.Size = new Size(x, y);
			mprPanelS1.Location = new Point(mprPanelA1.Right + space, mprPanelA1.Top);
			mipPanel2.Location = new Point(mprPanelS1.Right + space, mprPanelA1.Top);
			showOnly(new MprPanel[]{ mprPanelA1, mprPanelS1, mipPanel2 });
		}
		void changeLayoutCorSagMip()
		{
			mprPanelC1.Location = new Point(0, 0);
			int x = (panel1.Width - 3 * space) / 3;
			int y = panel1.Height - space;
			mprPanelC1.Size = mprPanelS1.Size = mipPanel2.Size = new Size(x, y);
			mprPanelS1.Location = new Point(mprPanelC1.Right + space, mprPanelC1.Top);
			mipPanel2.Location = new Point(mprPanelS1.Right + space, mprPanelC1.Top);
			showOnly(new MprPanel[]{ mprPanelC1, mprPanelS1, mipPanel2 });
		}
		void changeLayoutAxiCorSagMip()
		{
			mprPanelA1.Location = new Point(0, 0);
			int x = (panel1.Width - 2 * space) / 2;
			int y = (panel1.Height - 2 * space) / 2;
			mprPanelA1.Size = mprPanelC1.Size = mprPanelS1.Size = mipPanel2.Size = new Size(x, y);
			mprPanelC1.Location = new Point(mprPanelA1.Right + space, mprPanelA1.Top);
			mprPanelS1.Location = new Point(mprPanelA1.Left, mprPanelA1.Bottom + space);
			mipPanel2.Location = new Point(mprPanelC1.Left, mprPanelS1.Top);
			showOnly(new MprPanel[]{ mprPanelA1, mprPanelS1, mprPanelC1, mipPanel2 });
		}
		/// <summary>
		/// The width is split into eight units plus three gaps. A1 and A2 get three units each and
		/// mipPanel1 gets two, so 3 + 3 + 2 = 8. With an 830-pixel-wide panel1 and space of 10, x =
		/// 100, giving panels of 300, 300 and 200 pixels.
		/// </summary>
		void changeLayoutAxiMipMtv()
		{
			mprPanelA1.Location = new Point(0, 0);
			int x = (panel1.Width - 3 * space) / 8;
			int y = panel1.Height - space;
			mprPanelA1.Size = mprPanelA2.Size = new Size(x * 3, y);
			mipPanel1.Size = new Size(x * 2, y);
			mprPanelA2.Location = new Point(mprPanelA1.Right + space, mprPanelA1.Top);
			mipPanel1.Location = new Point(mprPanelA2.Right + space, mprPanelA1.Top);
			showOnly(new MprPanel[]{ mprPanelA1, mprPanelA2, mipPanel1 });
		}
		/// <summary>
		/// Puts A1 and A2 on the top row and C1 and C2 below them. mipPanel1 spans both rows on the
		/// right, with a height of two cells plus one gap.
		/// </summary>
		void changeLayoutAxiCorMipMtv1()
		{
			mprPanelA1.Location = new Point(0, 0);
			int x = (panel1.Width - 3 * space) / 3;
			int y = (panel1.Height - 2 * space) / 2;
			mprPanelA1.Size = mprPanelA2.Size = mprPanelC1.Size = mprPanelC2.Size = new Size(x, y);
			mipPanel1.Size = new Size(x, y * 2 + space);
			mprPanelA2.Location = new Point(mprPanelA1.Right + space, mprPanelA1.Top);
			mprPanelC1.Location = new Point(mprPanelA1.Left, mprPanelA1.Bottom + space);
			mprPanelC2.Location = new Point(mprPanelA2.Left, mprPanelC1.Top);
			mipPanel1.Location = new Point(mprPanelC2.Right + space, mprPanelA1.Top);
			showOnly(new MprPanel[]{ mprPanelA1, mprPanelA2, mprPanelC1, mprPanelC2, mipPanel1 });
		}
		/// <summary>
		/// Uses the same cells as changeLayoutAxiCorMipMtv1, but transposed: the A panels form the
		/// left column and the C panels the middle column.
		/// </summary>
		void changeLayoutAxiCorMipMtv2()
		{
			mprPanelA1.Location = new Point(0, 0);
			int x = (panel1.Width - 3 * space) / 3;
			int y = (panel1.Height - 2 * space) / 2;
			mprPanelA1.Size = mprPanelA2.Size = mprPanelC1.Size = mprPanelC2.Size = new Size(x, y);
			mipPanel1.Size = new Size(x, y * 2 + space);
			mprPanelA2.Location = new Point(mprPanelA1.Left, mprPanelA1.Bottom + space);
			mprPanelC1.Location = new Point(mprPanelA1.Right + space, mprPanelA1.Top);
			mprPanelC2.Location = new Point(mprPanelC1.Left, mprPanelA2.Top);
			mipPanel1.Location = new Point(mprPanelC1.Right + space, mprPanelA1.Top);
			showOnly(new MprPanel[]{ mprPanelA1, mprPanelA2, mprPanelC1, mprPanelC2, mipPanel1 });
		}
		/// <summary>
		/// Lays out three columns of paired panels (A, C, S) with a full-height mipPanel1 as the
		/// fourth column.
		/// </summary>
		void changeLayoutAxiCorSagMipMtv()
		{
			mprPanelA1.Location = new Point(0, 0);
			int x = (panel1.Width - 4 * space) / 4;
			int y = (panel1.Height - 2 * space) / 2;
			mprPanelA1.Size = mprPanelA2.Size = mprPanelC1.Size = mprPanelC2.Size = mprPanelS1.Size = mprPanelS2.Size = new Size(x, y);
			mipPanel1.Size = new Size(x, y * 2 + space);
			mprPanelA2.Location = new Point(mprPanelA1.Left, mprPanelA1.Bottom + space);
			mprPanelC1.Location = new Point(mprPanelA1.Right + space, mprPanelA1.Top);
			mprPanelC2.Location = new Point(mprPanelC1.Left, mprPanelA2.Top);
			mprPanelS1.Location = new Point(mprPanelC1.Right + space, mprPanelA1.Top);
			mprPanelS2.Location = new Point(mprPanelS1.Left, mprPanelA2.Top);
			mipPanel1.Location = new Point(mprPanelS1.Right + space, mprPanelA1.Top);
			showOnly(new MprPanel[]{ mprPanelA1, mprPanelA2, mprPanelC1, mprPanelC2, mprPanelS1, mprPanelS2, mipPanel1 });
		}
		#endregion

		/// <summary>
		/// Eliminate except the label of
		/// </summary>
		void eliminateExcept()
		{
			// Cancelling the prompt returns before pushHistory, so no history entry is made.
			double? inputVal = InputBox.InputDouble("Eliminate except the label of", 0, 0, 100000000);
			if (inputVal == null) return;
			pushHistory();
			float val = (float)inputVal.Value;
			// The label volume becomes a binary mask. A voxel whose label equals the input exactly
			// becomes 1 and every other voxel becomes 0. For input 3, labels 3 become 1, and
			// labels 2 and 4 become 0.
			for (int i=0; i<Vlabel.Length; i++)
			{
				if (Vlabel.Vd[i] == val)
				{
					Vlabel.Vd[i] = 1;
				}
				else
				{
					Vlabel.Vd[i] = 0;
				}
			}
		}

		/// <summary>
		/// Label voxels above the threshold.
		/// </summary>
		void intratumorLabel()
		{
			double? th = InputBox.InputDouble("Threshold", 5, 0.001, 10000);
			if (th == null) return;

			int? minVoxNum = InputBox.InputInt("Minimum number of voxels that can make up tumor", 4, 1, 10000);
			if (minVoxNum == null) return;

			pushHistory();
			// Hits are first marked in a mask padded by one slice at each end, since IslandLabeling
			// steps to the six neighbours without bounds checks.
			int pad = Vlabel.Nx * Vlabel.Ny;
			float[] hits = new float[Vlabel.Length + 2 * pad];
			for (int i=0; i<Vlabel.Length; i++)
			{
				// Only voxels whose current label lies strictly between 0 and 1000 are candidates.
				// Labels written by this method are th * 1000, so for thresholds of 1 or more a
				// second run does not pick them up again.
				if (Vlabel.Vd[i] > 0 && Vlabel.Vd[i] < 1000)
				{
					if (Vpet.Vd[i] >= th)
					{
						hits[i + pad] = 1;
					}
				}
			}
			// Connected hits fewer than minVoxNum are dropped; the rest are labelled.
			int[] islands = new IslandLabeling(hits, 1, new int[] { -1, 1, -Vlabel.Nx, Vlabel.Nx, -pad, pad }, minVoxNum.Value).SearchWholeVolume().Item1;
			for (int i=0; i<Vlabel.Length; i++)
			{
				// The label encodes the threshold used. With th = 2.5, each kept island becomes
				// 2500.
				if (islands[i + pad] > 0) Vlabel.Vd[i] = (float)th.Value * 1000;
			}

			drawWithRenewingMip();
		}

		void variousThresholds()
		{
			int? targetLabelInput = InputBox.InputInt("Label number", 255, 0, 10000000);
			if (targetLabelInput == null) return;
			int targetLabel = targetLabelInput.Value;
			pushHistory();
			// Only voxels carrying targetLabel are relabelled. Voxels with a PET value below 3
			// keep their label.
			for (int i = 0; i < Vlabel.Length; i++)
			{
				if (Vlabel.Vd[i] == targetLabel)
				{
					// The checks run in rising order and each one overwrites the last, so the
					// highest threshold reached wins. A value of 4.2 passes 3, 3.5 and 4 and ends
					// as 10003. A value of 6 ends as 10001.
					if (Vpet.Vd[i] >= 3)    Vlabel.Vd[i] = 10000 + 5;
					if (Vpet.Vd[i] >= 3.5)  Vlabel.Vd[i] = 10000 + 4;
					if (Vpet.Vd[i] >= 4)    Vlabel.Vd[i] = 10000 + 3;
					if (Vpet.Vd[i] >= 4.5)  Vlabel.Vd[i] = 10000 + 2;
					if (Vpet.Vd[i] >= 5)    Vlabel.Vd[i] = 10000 + 1;
				}
			}
			drawWithRenewingMip();
		}

		#region Ellipsoid ROI
		/// <summary>
		/// Rebuilds every row from ellipsoids. Each row holds the PET max, mean and standard
		/// deviation over the voxels inside the ellipsoid, then the diameters, the centre and a
		/// volume.
		/// </summary>
		private void updateEllipsoidListView()
		{
			lvRoi.Items.Clear();
			for (int i = 0; i < ellipsoids.Count; i++)
			{
				Ellipsoid e = ellipsoids[i];
				List<I3> points = getAllPointsInEllipsoid(e);
				float[] vals  = Vpet.GetValues(points, 0);
				float maxVal  = PRALib.Max(vals);
				float meanVal = PRALib.Mean(vals);
				float stdVal  = PRALib.Stdev(vals);
				// The first column holds the ID in the form "S" plus three digits, so ID 7 shows
				// as "S007". deleteItem and commonSubForThisIs parse the ID back from this text.
				ListViewItem lvi = new ListViewItem(string.Format("S{0:000}", e.ID));
				lvi.SubItems.Add(e.Type);
				lvi.SubItems.Add(maxVal.ToString("0.000"));
				lvi.SubItems.Add(meanVal.ToString("0.000"));
				lvi.SubItems.Add(stdVal.ToString("0.000"));
				lvi.SubItems.Add((e.SemiAxisX * 2).ToString("0.0"));
				lvi.SubItems.Add((e.SemiAxisY * 2).ToString("0.0"));
				lvi.SubItems.Add((e.SemiAxisZ * 2).ToString("0.0"));
				lvi.SubItems.Add(e.Center.X.ToString("0.0"));
				lvi.SubItems.Add(e.Center.Y.ToString("0.0"));
				lvi.SubItems.Add(e.Center.Z.ToString("0.0"));
				// Voxel count times the product of the three voxel sizes, divided by 1000. For
				// example, 8000 voxels of 1 × 1 × 1 give 8.000.
				lvi.SubItems.Add((points.Count * Vpet.Px * Vpet.Py * Vpet.Pz * 0.001).ToString("0.000"));
				// Only types "L", "T" and "BP" get a row colour. Other types keep the default
				// background.
				if (e.Type == "L") lvi.BackColor = Color.Yellow;
				else if (e.Type == "T") lvi.BackColor = Color.Pink;
				else if (e.Type == "BP") lvi.BackColor = Color.LightYellow;
				lvRoi.Items.Add(lvi);
			}
		}
		/// <summary>
		/// "S007".Substring(1) parses to 7, and every ellipsoid with that ID is removed. The list
		/// is rebuilt only after the loop so that SelectedItems is not cleared while it is still
		/// being enumerated.
		/// </summary>
		void deleteItem()
		{
			foreach (ListViewItem l in lvRoi.SelectedItems)
			{
				string numberString = l.SubItems[0].Text;
				int number = int.Parse(numberString.Substring(1));
				ellipsoids.RemoveAll(delegate(Ellipsoid s) { return s.ID == number; });
			}
			updateEllipsoidListView();
		}
		/// <summary>
		/// Sets the Type of the ellipsoid behind each selected row, then rebuilds the list so the
		/// new type and row colour appear. Find returns the first ellipsoid with a matching ID, so
		/// the row's ID must still exist in ellipsoids.
		/// </summary>
		void commonSubForThisIs(string letter)
		{
			foreach (ListViewItem l in lvRoi.SelectedItems)
			{
				string numberString = l.SubItems[0].Text;
				int number = int.Parse(numberString.Substring(1));
				ellipsoids.Find(delegate(Ellipsoid s) { return s.ID == number; }).Type = letter;
			}
			updateEllipsoidListView();
		}

		/// <summary>
		/// Each of these wrappers only chooses the type code stored on the selected ellipsoids. The
		/// list view colours "T", "L" and "BP".
		/// </summary>
		void thisIsTumor()
		{
			commonSubForThisIs("T");
		}

		void thisIsLiver()
		{
			commonSubForThisIs("L");
		}

		void thisIsBrain()
		{
			commonSubForThisIs("Br");
		}

		void thisIsBladder()
		{
			commonSubForThisIs("Bl");
		}

		void thisIsBloodpool()
		{
			commonSubForThisIs("BP");
		}

		void thisIsNonspecific()
		{
			commonSubForThisIs("NS");
		}

		/// <summary>
		/// Calculates the number of accumulated areas. 
		/// </summary>
		void summary()
		{
			// Collects the distinct label values above TUMOR. The tumor count is the number of
			// different label values, not the number of connected regions.
			List<float> accumulated = new List<float>();
			int volumeVox = 0;
			float sumValueOfTumors = 0;
			for (int i=0; i<Vlabel.Length; i++)
			{
				if (Vlabel.Vd[i] > TUMOR)
				{
					volumeVox += 1;
					sumValueOfTumors += Vpet.Vd[i];
					if (!accumulated.Contains(Vlabel.Vd[i])) accumulated.Add(Vlabel.Vd[i]);
				}
			}
			// Tumor voxel count times the volume of one voxel, divided by 1000. For example, 2000
			// voxels of 2 × 2 × 2 give 16.
			double wbmtv = volumeVox * Vpet.Px * Vpet.Py * Vpet.Pz / 1000.0;
			// Mean PET value over the tumor voxels times wbmtv. A mean of 5 with wbmtv 16 gives
			// 80.
			double wbtlg = sumValueOfTumors / volumeVox * wbmtv;
			string text = string.Format("Number of tumors {0}, WBMTV {1} ml, WBTLG {2} ml", accumulated.Count, wbmtv, wbtlg);
			TextViewerForm f = new TextViewerForm(text);
			f.Show();
		}

		void addNewEllipsoidRoi()
		{
			// The centre is the current crossline point, and the semi-axes are half of
			// CurrentEllipsoidAxes.
			Ellipsoid e = new Ellipsoid(getCurrentLineCrossPoint(), CurrentEllipsoidAxes / 2);
			// The new ID is one more than the largest existing ID rather than the count, so IDs
			// stay unique after deletions. With IDs 0, 1 and 4 the next is 5, and with an empty
			// list it is 0.
			e.ID     = ellipsoids.Count > 0 ? ellipsoids.Max(delegate(Ellipsoid s) { return s.ID; }) + 1 : 0;
			ellipsoids.Add(e);
			// The list view is refreshed before drawAll, so its statistics include the new
			// ellipsoid.
			updateEllipsoidListView();
			drawAll();
		}
		#endregion

	}
}
