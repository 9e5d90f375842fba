/*
 * Shows two volumes in linked slice panels and rotating maximum-projection panels, and turns
 * mouse, wheel, scroll bar, menu and button input into shared view state. Panels in one group
 * share a field-of-view centre. draw takes the crossing point from the sagittal, coronal and axial
 * first panels, measures the values in an ellipsoid around it, and passes the texts, highlighted
 * ROI ids and crosshair to every enabled, visible panel. Tool buttons change mouse behaviour by
 * assigning delegates such as mouseLtMove, and the mouse handlers only call whichever delegate is
 * current. Label edits call pushHistory before changing Vlabel.Vd, then rebuild the projection and
 * redraw.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Valvivio.Vallerix
{
    public partial class PetCtForm : Form
    {
        #region constructors and form's general methods

        int space = 5;
        /// <summary>
        /// One list instance is handed to every panel in the constructor. Adding to or clearing it
        /// changes what all panels see, but assigning a new list here would leave the panels
        /// holding the old one.
        /// </summary>
        List<Ellipsoid> ellipsoids = new List<Ellipsoid>();
        public PetCtForm()
        {
            InitializeComponent();
        }

        List<Point> PolygonVertexes = new List<Point>();

        /// <summary>
        /// Set to true by the tumor button and false by the non-tumor button; starts as true.
        /// </summary>
        bool interestIsTumor = true;

        /// <summary>
        /// Bit used as the tumor flag in Vlabel voxels. markAllAs clears only this bit, so any
        /// other bits of a label survive a relabel.
        /// </summary>
        readonly int TUMOR = 1024;
        /// <summary>
        /// A projection panel's scroll position v maps to v * 15 degrees. adjustScrollBar maps back
        /// by integer division, so an angle of 100 degrees shows as position 6, which stands for 90
        /// degrees.
        /// </summary>
        readonly int DEGREE_PER_FRAME_MIP = 15;

        public PetCtForm(Volume v1, Volume v2)
        {
            InitializeComponent();
            initializeGroupOfMprPanels();

            // MouseWheelイベント・ハンドラを追加する （なぜか、Formから引き取らないといけない。）
            foreach (MprPanel panel in panels)
            {
                // The wheel handler ignores its sender and acts on panelWithMouseCursor instead,
                // so a wheel event raised on one panel can move another.
                panel.MouseWheel += new MouseEventHandler(mprPanel_MouseWheel);
                panel.Scrollbar.Scroll += MprPanelScrollbar_Scroll;
                panel.Ellipsoids = ellipsoids;
            }

            //Z軸が順方向になるよう、向きを自動変更する。
            if (v1.Vz.Z > 0) v1 = v1.ReverseZ();
            // Each volume is flipped when its Vz has a positive Z, so every setup step below sees
            // the flipped volumes.
            if (v2.Vz.Z > 0) v2 = v2.ReverseZ();

            // Vpet is read on the next line, so it must be set here before the unit check.
            determinePetOrCt(v1, v2);
            if (!Vpet.Unit.StartsWith("SUV"))
                label8.Text = "Scale";

            // The setup steps run in this order after the volumes are fixed, and
            // determineInitialPosition comes last, after panels, colour scale, colour tables and
            // layouts.
            initilizeMouseFunctions();
            initilizeVolumes();
            initializeMprPanelDirectionVectorsAndScrollBar();
            initializeGroupOfMprPanels();
            initializeColorScale();
            initializeClut();
            initializeLayouts();
            determineInitialPosition();
            
        }

        /// <summary>
        /// 指定したパネルが属するパネルグループを取得する。
        /// </summary>
        List<MprPanel> getGroupedPanels(MprPanel p)
        {
            // Returns the first group that contains p, so a panel listed in two groups only ever
            // gets the earlier one.
            for (int i = 0; i < panelGroup.Count; ++i)
                if (panelGroup[i].Contains(p))
                    return panelGroup[i];
            // A panel in no group gets a new one-item list, so callers can always loop over the
            // result and draw it.
            return new List<MprPanel>() { p };
        }

        /// <summary>
        /// 初めて画面が表示されたときによばれる
        /// </summary>
        private void PetCtForm_Shown(object sender, EventArgs e)
        { firstShow(); }

        /// <summary>
        /// mprPanelA1上で、線が交差する部分の座標を実座標値で求める。
        /// </summary>
        D3 getCurrentLineCrossPoint()
        { return new D3(mprPanelS1.FovCenterX, mprPanelC1.FovCenterY, mprPanelA1.FovCenterZ); }

        /// <summary>
        /// 全てのPanelを描く。
        /// </summary>
        void draw(List<MprPanel> panelsForFullDraw)
        {
            // Does nothing until readyToDraw is set, so events that fire during setup cause no
            // drawing.
            if (!readyToDraw) return;
            D3 lineCrossPointInRealCoord = getCurrentLineCrossPoint();
            // The ellipsoid is centred on the crossing point, and its semi-axes are half of
            // CurrentEllipsoidAxes. Axes of 10, 10, 20 give semi-axes of 5, 5, 10.
            Ellipsoid e = new Ellipsoid(lineCrossPointInRealCoord, CurrentEllipsoidAxes / 2);

            //ラインの交点を中心とする楕円体内の値を各パネルに表示する
            var eScannedPoints = getAllPointsInEllipsoid(e);

            // Item1 of the returned tuple is shown as the maximum and Item3 as the mean. Item2 is
            // not displayed.
            var mm = getMaxMean(eScannedPoints);

            // Only the labels depend on the unit. Both branches print the same two numbers, six
            // wide with three decimals, so 2.5 appears as " 2.500".
            if (Vpet.Unit.StartsWith("SUV"))
            {
                foreach (var pp in panels.Where(pp => pp.Enabled && pp.Visible))
                {
                    pp.LeftTopTexts.Clear();
                    pp.LeftTopTexts.Add(String.Format("SUVmax ={0,6:#0.000}", mm.Item1));
                    pp.LeftTopTexts.Add(String.Format("SUVmean={0,6:#0.000}", mm.Item3));
                }
            }
            else
            {
                foreach (var pp in panels.Where(pp => pp.Enabled && pp.Visible))
                {
                    pp.LeftTopTexts.Clear();
                    pp.LeftTopTexts.Add(String.Format("Max ={0,6:#0.000}", mm.Item1));
                    pp.LeftTopTexts.Add(String.Format("Mean={0,6:#0.000}", mm.Item3));
                }
            }

            List<int> strokedEllipsoidIDs = new List<int>();//太線で表記するroiのID一覧。
            foreach (ListViewItem item in lvRoi.SelectedItems)
            {
                // The first column of an ROI item is read as a one-character prefix followed by
                // the id. Substring(1) drops the prefix, so "X3" gives 3. Text that is not a
                // number after the first character makes int.Parse throw.
                int id = int.Parse(item.SubItems[0].Text.Substring(1));
                strokedEllipsoidIDs.Add(id);                
            }

            // Every visible panel receives the same list instance of selected ids.
            foreach (var pp in panels.Where(pp => pp.Enabled && pp.Visible))
            { pp.EmpasizedEllipsoidIDs = strokedEllipsoidIDs; }

            //各ペインを再描画する。
            foreach (MprPanel panel in panels.Where(pp => pp.Enabled && pp.Visible))
            {
                //現在の線の交点の座標を通知する。 
                panel.LineCrossPoint = lineCrossPointInRealCoord;
                panel.CurrentSemiaxes = CurrentEllipsoidAxes / 2;

                // Panels in panelsForFullDraw are rebuilt completely and the rest reuse their
                // previous bitmap. This is how scroll and wheel events fully redraw only the group
                // they affect.
                if (panelsForFullDraw.Contains(panel))
                    panel.DrawFull();
                else
                    panel.DrawReusingPreviousBmp1();
            }

            // Scroll bars are resynced after every draw, so they follow the crosshair whatever
            // moved it.
            adjustScrollBar();
        }

        /// <summary>
        /// 全てのPanelを完全に再描画する。
        /// </summary>
        void drawAll() { draw(panels); }

        /// <summary>
        /// 最大値投影も作り直して再描画する。
        /// </summary>
        void drawWithRenewingMip()
        {
            // The cast assumes that every panel typed MIP is a MipPanel instance.
            foreach (var mip in panels.Where(p => p.Type == MprPanel.Types.MIP))
                ((MipPanel)mip).CreateMip();
            drawAll();
        }

        /// <summary>
        /// スクロールバーの表示を、中央のクロスラインの位置にあわせる。
        /// </summary>
        private void adjustScrollBar()
        {
            foreach (var panel in panels)
            {
                // Each panel's field-of-view centre is turned into Vpet matrix indices, and the
                // index along the panel's own axis becomes its scroll value. Every MIP panel takes
                // mipPanel1's angle.
                D3 coord = Vpet.ToMatrixCoord(panel.FovCenter);

                int v = 0;
                if (panel.Type == MprPanel.Types.Axial) v = (int)coord.Z;
                else if (panel.Type == MprPanel.Types.Coronal) v = (int)coord.Y;
                else if (panel.Type == MprPanel.Types.Sagittal) v = (int)coord.X;
                else if (panel.Type == MprPanel.Types.MIP) v = (int)mipPanel1.Angle / DEGREE_PER_FRAME_MIP;
                // Clamps the value to 0..Maximum because the centre can lie outside the volume,
                // and setting a ScrollBar Value outside its range throws.
                if (v < 0) v = 0;
                if (v > panel.Scrollbar.Maximum)
                    v = panel.Scrollbar.Maximum;
                panel.Scrollbar.Value = v;
            }

        }

        private void panel1_SizeChanged(object sender, EventArgs e)
        { changeLayoutFromText(); drawAll(); }

        private void miChangeClut_Click(object sender, EventArgs e)
        {
            // The clicked menu item's text names the colour table. Only DisplayInfos[0] of these
            // four panels changes, so the colours of a second volume stay as they were.
            mprPanelA1.DisplayInfos[0].SetColorTable(((ToolStripMenuItem)sender).Text);
            mprPanelC1.DisplayInfos[0].SetColorTable(((ToolStripMenuItem)sender).Text);
            mprPanelS1.DisplayInfos[0].SetColorTable(((ToolStripMenuItem)sender).Text);
            mipPanel1.DisplayInfos[0].SetColorTable(((ToolStripMenuItem)sender).Text);
            drawAll();
        }

        private void miChangeLayout_Click(object sender, EventArgs e)
        { layoutText = (String)((ToolStripMenuItem)sender).Tag; changeLayoutFromText(); drawAll(); }

        private void statusBarShowMousePositionAndPixelValues(MprPanel p, MouseEventArgs e)
        {
            //ステータスバーに位置情報を表示
            if (p.GetType() == typeof(MprPanel))//Mprの場合：
            {
                String coord2D = String.Format("{0},{1}", e.Location.X, e.Location.Y);
                D3 coord3D = p.ToMatrixCoord(e.Location);
                String coord3Dreal = p.ToRealCoord(e.Location).ToString(1);
                // Reads the first volume at the matrix position under the cursor, frame 0.
                float pet = p.Vols[0].GetVal(coord3D.I3r, 0);
                lbRealLocation.Text = String.Format("Display at {0};  PET value = {1:0.00} at ({2}); Real at ({3})",
                    coord2D, pet, coord3D.ToString(1), coord3Dreal);
            }
            else if (p.Type == MprPanel.Types.MIP)//MIPの場合：
            {
                String coord2D = String.Format("{0},{1}", e.Location.X, e.Location.Y);
                D3 coord3D = p.ToMatrixCoord(e.Location);
                D3 coord3Dreal = p.ToRealCoord(e.Location);
                // For a projection only the Z values and the rotation apply; getMip is given the
                // matrix X and Z under the cursor.
                lbRealLocation.Text = String.Format("Display at {0};  PET on (z = {1:0.0}); Real on (z={2:0.0}); Rotate {3:0.0} degree   {4}",
                    coord2D, coord3D.Z, coord3Dreal.Z, ((MipPanel)p).Angle,
                    ((MipPanel)p).getMip((int)coord3D.X, (int)coord3D.Z));
            }
        }

        #endregion


        #region イベント
        /// <summary>
        /// Middle-button presses call nothing here. previousMousePosition is stored for any button,
        /// so drag handlers measure from the press point.
        /// </summary>
        private void mprPanel_MouseDown(object sender, MouseEventArgs e)
        {
            MprPanel p = (MprPanel)sender;
            if (e.Button == MouseButtons.Left)
            {
                mouseLtDown(p, e);
            }
            else if (e.Button == MouseButtons.Right)
            {
                mouseRtDown(p, e);
            }
            previousMousePosition = e.Location;
        }


        private void mprPanel_MouseMove(object sender, MouseEventArgs e)
        {
            MprPanel p = (MprPanel)sender;

            statusBarShowMousePositionAndPixelValues(p, e);

            if (e.Button == MouseButtons.None)//ボタンを押さずに動かした
                mouseMove(p, e);
            else if (e.Button == MouseButtons.Left)//左ボタンを押しながら動かした
                mouseLtMove(p, e);
            else if (e.Button == MouseButtons.Right)//右ボタンを押しながら動かした
                mouseRtMove(p, e);
            else if (e.Button == MouseButtons.Middle)//中ボタンを押しながら動かした
            {
                // ModifierKeys must equal Control exactly, so Ctrl+Shift with the middle button
                // goes to the plain middle-drag handler.
                if (ModifierKeys == Keys.Control)//CTRLキーが押しながら動かした
                    mouseMdMoveWCtrl(p, e);
                else//CTRLキーが押していないとき
                    mouseMdMove(p, e);
            }

            // Stored after the handler has run, so handlers can compare previousMousePosition with
            // the current point in e.
            previousMousePosition = e.Location;
        }

        private void mprPanel_MouseUp(object sender, MouseEventArgs e)
        {
            MprPanel p = (MprPanel)sender;
            if (e.Button == MouseButtons.Left) mouseLtUp(p, e);
            else if (e.Button == MouseButtons.Right) mouseRtUp(p, e);
            else if (e.Button == MouseButtons.Middle) mouseMdUp(p, e);
        }


        /// <summary>
        /// スクロールバーがスクロールした際の処理。
        /// MIPパネルの画像を回転させる。
        /// その他のMPRパネルではスライスを切り替える。 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MprPanelScrollbar_Scroll(object sender, ScrollEventArgs e)
        {//スクロールバーが変化したときの処理
            // The scroll bar's parent is taken to be its panel, so each bar must sit directly on
            // its MprPanel.
            MprPanel panel = (MprPanel)((VScrollBar)sender).Parent;

            List<MprPanel> panelsGroup = getGroupedPanels(panel);
            int v = panel.Scrollbar.Value;


            if (panel.Type == MprPanel.Types.Axial)
            {
                // Turns index v into a real coordinate with Vpet's mapping. Only the component for
                // this axis is used, and the zeros on the other axes are discarded.
                D3 m = Vpet.ToRealCoord(new D3(0, 0, v));
                foreach (var pp in panelsGroup)
                    pp.FovCenterZ = m.Z;
            }
            else if (panel.Type == MprPanel.Types.Coronal)
            {
                D3 m = Vpet.ToRealCoord(new D3(0, v, 0));
                foreach (var pp in panelsGroup)
                    pp.FovCenterY = m.Y;
            }
            else if (panel.Type == MprPanel.Types.Sagittal)
            {
                D3 m = Vpet.ToRealCoord(new D3(v, 0, 0));
                foreach (var pp in panelsGroup)
                    pp.FovCenterX = m.X;
            }
            else if (panel.Type == MprPanel.Types.MIP)
            {
                // Casts each group member to MipPanel, so the group of a MIP panel must hold only
                // MipPanel instances.
                foreach (MipPanel pp in getGroupedPanels(panel))
                {
                    // Position 6 gives 90 degrees; the projection is rebuilt at once for the new
                    // angle.
                    pp.Angle = v * DEGREE_PER_FRAME_MIP;
                    pp.CreateMip();
                }
            }

            // Copies the value to the whole group so that linked bars agree before the draw.
            foreach (var pp in panelsGroup) pp.Scrollbar.Value = v;


            // Only the group is fully redrawn; the other panels reuse their bitmaps.
            draw(panelsGroup);
        }

        /// <summary>
        /// マウスホイールがまわったとき
        /// </summary>
        private void mprPanel_MouseWheel(object sender, MouseEventArgs e)
        {

            // Uses the panel tracked by MouseEnter and MouseLeave, so wheel events outside any
            // panel are dropped.
            MprPanel p = panelWithMouseCursor;
            if (p == null) return;//なぜかpがnullのときがたまにあります。Why?　まあnullだろうがなんだろうがかまわずBreakするんだけど。。

            if (p.Type == MprPanel.Types.MIP)//MIPパネルの場合
            {
                List<MprPanel> panelsGroup = getGroupedPanels(p);
                foreach (MprPanel panel in panelsGroup)
                {
                    var mip = (MipPanel)panel;
                    double angle = mip.Angle;
                    // e.Delta / 120 is integer division: one notch of 120 is one 15-degree step,
                    // and a delta under 120 does nothing. Adding 3600 keeps the value positive
                    // before % 360. For angle 0 and Delta 120, (0 - 15 + 3600) % 360 = 345.
                    angle = (angle - e.Delta / 120 * DEGREE_PER_FRAME_MIP + 3600) % 360;
                    mip.Angle = angle;
                    mip.CreateMip();
                }
                draw(panelsGroup);
            }
            else//それ以外のMPRパネルの場合は、スライスを進めたり戻したりする。
            {

                // Shift on its own shrinks the step to a tenth of a slice; any other modifier
                // combination uses full steps.
                double magnification = ModifierKeys == Keys.Shift ? 0.1 : 1;
                // One notch moves by one VecInterslice. A Delta of -240 moves two slices back, or
                // 0.2 of a slice with Shift.
                D3 offset = p.VecInterslice * (e.Delta / 120) * magnification;
                D3 pos = p.FovCenter + offset;
                List<MprPanel> panelsGroup = getGroupedPanels(p);
                // Every panel in the group gets the same centre, so linked panels stay on one
                // slice position.
                foreach (MprPanel panel in panelsGroup) panel.FovCenter = pos;
                draw(panelsGroup);
            }
        }
        /// <summary>
        /// Gives the clicked panel keyboard focus.
        /// </summary>
        private void mprPanel_MouseClick(object sender, MouseEventArgs e)
        {
            ((MprPanel)sender).Focus();
        }

        private void mprPanel_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            MprPanel p = (MprPanel)sender;
            mouseDbClick(p, e);
        }

        private void tmrBlink_Tick(object sender, EventArgs e)
        {
            // tmrBlink.Tag must hold a boxed int step. The step changes sign when the next value
            // would leave 0..100, so the rate bounces between the ends: from 95 with step 10, 105
            // exceeds 100, so the step becomes -10 and the value goes to 85.
            int step = (int)tmrBlink.Tag;
            if (tbBrendRate.Value + step > 100 || tbBrendRate.Value + step < 0)
                step = -step;
            tbBrendRate.Value += step;
            tmrBlink.Tag = step;
            drawAll();
        }

        private void tbBrendRate_ValueChanged(object sender, EventArgs e)
        {
            // Maps 0..100 to 0..1. Only panels with two volumes get weights, 1 - rate for the
            // first and rate for the second, so 30 gives 0.7 and 0.3.
            double rate = tbBrendRate.Value / 100.0;
            foreach (var p in panels.Where(p => p.Vols.Length == 2))
            {
                p.DisplayInfos[0].Weight = 1 - rate;
                p.DisplayInfos[1].Weight = rate;
            }
            drawAll();
        }

        private void miSaveMarking_Click(object sender, EventArgs e)
        {
            // When Vlabel has no path, the dialog starts in Constants.TempDir. The file name here
            // only picks the starting folder.
            var fi = new FileInfo(Vlabel.Fullpath ?? Constants.TempDir + "temp.tvd");
            saveFileDialog1.InitialDirectory = fi.Directory.ToString();
            saveFileDialog1.FileName = "mark";
            saveFileDialog1.DefaultExt = "tvd";
            saveFileDialog1.Filter = "TVD (tagged volume data)|*.tvd|All Files|*.*";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                Vlabel.SaveTVD(saveFileDialog1.FileName, true);
        }

        private void miLoadMarking_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog leaves the current marks and the history as they are.
            if (openFileDialog1.ShowDialog() != DialogResult.OK) return;
            try
            {
                // History is pushed before the file is read, so a load that throws still leaves an
                // entry. Only the voxel data Vd is taken from the loaded volume; Vlabel keeps its
                // other properties.
                pushHistory();
                Volume v = new Volume(openFileDialog1.FileName);
                Vlabel.Vd = v.Vd;
                mipPanel1.CreateMip();
                
                drawAll();
            }
            catch
            {
                // Any exception during load or redraw ends here with the same message.
                MessageBox.Show("Failed to open the file.");
            }
        }


        private void btTumor_Click(object sender, EventArgs e)
        {
            interestIsTumor = true;
            btTumorNonTumorSub(sender);
        }

        private void btNonTumor_Click(object sender, EventArgs e)
        {
            interestIsTumor = false;
            btTumorNonTumorSub(sender);
        }


        /// <summary>
        /// Each left-button tool assigns the whole set of left-button and move delegates together,
        /// then marks its button as selected.
        /// </summary>
        private void btLtNone_Click(object sender, EventArgs e)
        {
            mouseMove = doNothing;
            mouseLtDown = syncronizeAllMprPanelPositions;
            mouseLtMove = syncronizeAllMprPanelPositions;
            mouseLtUp = doNothing;
            mouseDbClick = doNothing;
            btLtSub(sender);
        }

        private void btLtPan_Click(object sender, EventArgs e)
        {
            mouseMove = doNothing;
            mouseLtDown = doNothing;
            mouseLtMove = pan;
            mouseLtUp = doNothing;
            mouseDbClick = syncronizeAllMprPanelPositions;
            btLtSub(sender);
        }

        private void btLtZoom_Click(object sender, EventArgs e)
        {
            mouseMove = doNothing;
            mouseLtDown = doNothing;
            mouseLtMove = zoom;
            mouseLtUp = doNothing;
            mouseDbClick = syncronizeAllMprPanelPositions;
            btLtSub(sender);
        }

        private void btLtScroll_Click(object sender, EventArgs e)
        {
            mouseMove = doNothing;
            mouseLtDown = doNothing;
            mouseLtMove = scroll;
            mouseLtUp = doNothing;
            mouseDbClick = syncronizeAllMprPanelPositions;
            btLtSub(sender);
        }
        /// <summary>
        /// Both polygon modes share the same handlers and differ only in isPolygonColumn, which is
        /// set here before any click uses it.
        /// </summary>
        private void btPolygon_Click(object sender, EventArgs e)
        {
            mouseMove = mouseMoveInPolygonMode;
            mouseLtDown = mouseLtDownInPolygonMode;
            mouseLtMove = doNothing;
            mouseLtUp = doNothing;
            mouseDbClick = mouseDbClickInPolygonMode;
            isPolygonColumn = false;
            btLtSub(sender);
        }
        private void btPolygonColumn_Click(object sender, EventArgs e)
        {
            mouseMove = mouseMoveInPolygonMode;
            mouseLtDown = mouseLtDownInPolygonMode;
            mouseLtMove = doNothing;
            mouseLtUp = doNothing;
            mouseDbClick = mouseDbClickInPolygonMode;
            isPolygonColumn = true;
            btLtSub(sender);
        }

        /// <summary>
        /// Marking happens on release, not on press or drag.
        /// </summary>
        private void btLtTumorVsNS_Click(object sender, EventArgs e)
        {
            mouseMove = doNothing;
            mouseLtDown = doNothing;
            mouseLtMove = doNothing;
            mouseLtUp = markAsTumorOrNS;
            mouseDbClick = doNothing;
            btLtSub(sender);
        }

        /// <summary>
        /// Right-button tools leave the left-button delegates alone. Pan, zoom and scroll also
        /// reset mouseDbClick, but this one does not.
        /// </summary>
        private void btRtNone_Click(object sender, EventArgs e)
        {
            mouseRtDown = doNothing;
            mouseRtMove = doNothing;
            mouseRtUp = doNothing;
            btRtSub(sender);
        }

        private void btRtPan_Click(object sender, EventArgs e)
        {
            mouseRtDown = doNothing;
            mouseRtMove = pan;
            mouseRtUp = doNothing;
            mouseDbClick = syncronizeAllMprPanelPositions;
            btRtSub(sender);
        }

        private void btRtZoom_Click(object sender, EventArgs e)
        {

            mouseRtDown = doNothing;
            mouseRtMove = zoom;
            mouseRtUp = doNothing;
            mouseDbClick = syncronizeAllMprPanelPositions;
            btRtSub(sender);
        }

        private void btRtScroll_Click(object sender, EventArgs e)
        {

            mouseRtDown = doNothing;
            mouseRtMove = scroll;
            mouseRtUp = doNothing;
            mouseDbClick = syncronizeAllMprPanelPositions;
            btRtSub(sender);
        }




        /// <summary>
        /// Like the left-button version, the right-button marking tool acts on release and leaves
        /// mouseDbClick unchanged.
        /// </summary>
        private void btRtTumorVsNS_Click(object sender, EventArgs e)
        {
            mouseRtDown = doNothing;
            mouseRtMove = doNothing;
            mouseRtUp = markAsTumorOrNS;
            btRtSub(sender);
        }



        private void btTumorNonTumorSub(object sender)
        {
            var buttons = new List<ButtonExEx>();
            commonButtonSub(buttons, (ButtonExEx)sender);
        }

        private void btLtSub(object sender)
        {
            var buttons = new List<ButtonExEx>() { btLtNone, btLtPan, btLtZoom, btLtScroll };
            commonButtonSub(buttons, (ButtonExEx)sender);
        }

        private void btRtSub(object sender)
        {
            var buttons = new List<ButtonExEx>() { btRtNone, btRtPan, btRtZoom, btRtScroll };
            commonButtonSub(buttons, (ButtonExEx)sender);
        }
        private void btPetScaleSub(object sender)
        {
            var buttons = new List<ButtonExEx>() { btChangeScaleMax1, btChangeScaleMax2, btChangeScaleMax3, btChangeScaleMax4, btChangeScaleMax5, btChangeScaleMax6 };
            commonButtonSub(buttons, (ButtonExEx)sender);
        }

        private void btCtScaleSub(object sender)
        {
            var buttons = new List<ButtonExEx>() { btCTbone, btCtDefault, btCTlung, btCTother };
            commonButtonSub(buttons, (ButtonExEx)sender);
        }

        private void btSphereDiameterSub(object sender)
        {
            var buttons = new List<ButtonExEx>() { btSphereDiameter1, btSphereDiameter2, btSphereDiameter3, btSphereDiameter4, btSphereDiameter5, btSphereDiameter6, btSphereDiameter7, btSphereDiameter8 };
            commonButtonSub(buttons, (ButtonExEx)sender);
        }

        /// <summary>
        /// Clears every listed button and then selects me, so me is selected even if it is not in
        /// the list.
        /// </summary>
        private void commonButtonSub(List<ButtonExEx> buttons, ButtonExEx me)
        {
            foreach (var b in buttons) b.Selected = false;
            me.Selected = true;
        }

        #endregion

        #region Mark TUMOR or NS

        private void miMarkTumor4All_Click(object sender, EventArgs e)
        { markAllAs(TUMOR); mipPanel1.CreateMip(); drawAll(); }

        private void miMarkNS4All_Click(object sender, EventArgs e)
        { markAllAs(NONTUMOR); mipPanel1.CreateMip(); drawAll(); }

        private void markAllAs(int label)
        {
            pushHistory();
            // Visits every voxel of Vlabel; pushHistory runs once for the whole pass, so a single
            // undo restores all of them.
            for (int i = 0; i < Vlabel.Length; i++)
            {
                if (Vlabel.Vd[i] > 0)
                {
                    // The & binds tighter than |, so this clears the TUMOR bit of the old label,
                    // keeps its other bits and ORs in the new one. For example 1025 becomes
                    // (1025 & ~1024) | label. Voxels at 0 stay unmarked because the test above
                    // skips them.
                    Vlabel.Vd[i] = (int)Vlabel.Vd[i] & ~TUMOR | label;
                }
            }
        }

        #endregion





        /// <summary>
        /// Index 0 is the first volume in these panels.
        /// </summary>
        private void miTrilinearPet_Click(object sender, EventArgs e)
        { mprPanelA1.Trilinear[0] = mprPanelC1.Trilinear[0] = mprPanelS1.Trilinear[0] = mprPanelA3.Trilinear[0] = mprPanelC3.Trilinear[0] = mprPanelS3.Trilinear[0] = mipPanel1.Trilinear[0] = miTrilinearPet.Checked; drawAll(); }

        /// <summary>
        /// In A4, C4 and S4 the CT setting goes to index 0, while in the other panels it goes to
        /// index 1.
        /// </summary>
        private void miTrilinearCt_Click(object sender, EventArgs e)
        { mprPanelA1.Trilinear[1] = mprPanelA2.Trilinear[1] = mprPanelA4.Trilinear[0] = mprPanelC1.Trilinear[1] = mprPanelC2.Trilinear[1] = mprPanelC4.Trilinear[0] = mprPanelS1.Trilinear[1] = mprPanelS2.Trilinear[1] = mprPanelS4.Trilinear[0]= miTrilinearCt.Checked; drawAll(); }

        private void mprPanel_MouseEnter(object sender, EventArgs e)
        { panelWithMouseCursor = (MprPanel)sender; }

        /// <summary>
        /// Clears the cursor panel only if it is the one being left. If the next panel's Enter
        /// arrives first, its record is kept.
        /// </summary>
        private void mprPanel_MouseLeave(object sender, EventArgs e)
        { if (panelWithMouseCursor == (MprPanel)sender) panelWithMouseCursor = null; }

        private void miUpsideDown_Click(object sender, EventArgs e)
        {
            // Negates only the Z part of each panel's VecY and keeps X and Y.
            foreach (var panel in panels)
                panel.VecY = new D3(panel.VecY.X, panel.VecY.Y, -panel.VecY.Z);
            drawAll();
        }


        private void btIsland_Click(object sender, EventArgs e)
        {
            fixedThresholdSegment();
        }

        private void btChangeScaleMax_Click(object sender, EventArgs e)
        {
            // The button text must parse as a number, or double.Parse throws.
            double max = double.Parse(((Button)sender).Text);
            changePetScaleMax(max);
            tbPetScaleMax.Text = max.ToString();
            btPetScaleSub(sender);
        }

        private void tbPetScaleMax_Click(object sender, EventArgs e)
        {
            // Returns null when the prompt is cancelled; the accepted range is 0 to 1e9.
            double? max = InputBox.InputDouble("Max value of PET scale?", mprPanelA1.DisplayInfos[0].Max, 0, 1e9);
            if (max == null) return;
            changePetScaleMax(max.Value);
            tbPetScaleMax.Text = max.ToString();
        }

        private void changePetScaleMax(double max)
        {
            // Only these six panels receive the new maximum.
            mprPanelA1.DisplayInfos[0].Max = mprPanelA3.DisplayInfos[0].Max = mprPanelC1.DisplayInfos[0].Max = mprPanelS1.DisplayInfos[0].Max = mipPanel1.DisplayInfos[0].Max = mipPanel2.DisplayInfos[0].Max = max;
            drawAll();
        }

        private void updateTextBoxEllipsoidAxses()
        {
            tbAxisX.Text = CurrentEllipsoidAxes.X.ToString("0.0");
            tbAxisY.Text = CurrentEllipsoidAxes.Y.ToString("0.0");
            tbAxisZ.Text = CurrentEllipsoidAxes.Z.ToString("0.0");
        }
        private void btChangeSphereDiameter_Click(object sender, EventArgs e)
        {
            double diameter = double.Parse(((Button)sender).Text);
            // Sets all three axes to the same value, which makes the ellipsoid a sphere of that
            // diameter.
            CurrentEllipsoidAxes = new D3(diameter, diameter, diameter);
            updateTextBoxEllipsoidAxses();
            updateEllipsoidListView();
            btSphereDiameterSub(sender);
            drawAll();
        }

        private void tbAxisX_Click(object sender, EventArgs e)
        {
            // Accepts 0.1 to 300 mm. A null result means nothing is changed.
            double? axis = InputBox.InputDouble("Ellipsoid X Axis (mm)?", CurrentEllipsoidAxes.X, 0.1, 300);
            if (axis == null) return;
            CurrentEllipsoidAxes.X = axis.Value;
            updateTextBoxEllipsoidAxses();
            drawAll();
        }

        private void tbAxisY_Click(object sender, EventArgs e)
        {
            double? axis = InputBox.InputDouble("Ellipsoid Y Axis (mm)?", CurrentEllipsoidAxes.Y, 0.1, 300);
            if (axis == null) return;
            CurrentEllipsoidAxes.Y = axis.Value;
            updateTextBoxEllipsoidAxses();
            drawAll();
        }

        private void tbAxisZ_Click(object sender, EventArgs e)
        {
            double? axis = InputBox.InputDouble("Ellipsoid Z Axis (mm)?", CurrentEllipsoidAxes.Z, 0.1,300);
            if (axis == null) return;
            CurrentEllipsoidAxes.Z = axis.Value;
            updateTextBoxEllipsoidAxses();
            drawAll();
        }

        private void btAxisXdec_Click(object sender, EventArgs e)
        {
            // A value above 1 drops by 1, so 1.5 becomes 0.5. A value at or below 1 is set to 1.
            if (CurrentEllipsoidAxes.X > 1) CurrentEllipsoidAxes.X -= 1;
            else CurrentEllipsoidAxes.X = 1;
            updateTextBoxEllipsoidAxses();
            drawAll();
        }

        private void btAxisXinc_Click(object sender, EventArgs e)
        {
            // A value below 300 rises by 1, so 299.5 becomes 300.5. A value at or above 300 is set
            // to 300.
            if (CurrentEllipsoidAxes.X < 300) CurrentEllipsoidAxes.X += 1;
            else CurrentEllipsoidAxes.X = 300;
            updateTextBoxEllipsoidAxses();
            drawAll();
        }

        private void btAxisYdec_Click(object sender, EventArgs e)
        {
            // Same rule as for X: a value above 1 drops by 1, and a value at or below 1 becomes 1.
            if (CurrentEllipsoidAxes.Y > 1) CurrentEllipsoidAxes.Y -= 1;
            else CurrentEllipsoidAxes.Y = 1;
            updateTextBoxEllipsoidAxses();
            drawAll();
        }
    }
}
