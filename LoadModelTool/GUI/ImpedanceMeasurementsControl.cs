/*
 * Lists a band's impedance measurements in a grid and plots them against frequency on a chart with
 * a logarithmic X axis, with a readout of values at the chart cursor. Setting band rebuilds the
 * grid through updateContents. Grid selection changes then run updateCurrentMeasurement,
 * updateChart and updateCursorReadout, so the grid's selected rows are the state the chart and
 * readout both read. Ticking the use-in-model box or deleting rows changes the band, recomputes
 * its mean and raises DataChanged; the Add button only raises AddClick. The constructor creates
 * the named chart area before drawLog10 and the update calls, because they all look it up by name.
 */
namespace LoadModelTool.GUI
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Text;
	using System.Windows.Forms;
	using Dundas.Charting.WinControl;
	using LoadModelTool.Utility;
	
	/// <summary>
	/// Control that shows load impedance measurements in the chart and the measurement list.
	/// </summary>
	public class ImpedanceMeasurementsControl: UserControl
	{
		/// <summary>
		/// Event that is fired every time "Add" button is clicked.
		/// </summary>
		public event EventHandler AddClick;

		/// <summary>
		/// Event that is fired every time data is changed, e.g. selection in measurement list.
		/// </summary>
		public event EventHandler DataChanged;

        /// <summary>
        /// Colors given to measurements by the last updateChart call. Each redraw copies only the
        /// entries of still-selected measurements into a fresh map and then replaces this one. A
        /// measurement therefore keeps its color while it stays selected and loses it once
        /// deselected.
        /// </summary>
        IDictionary<CImpedanceMeasure, Color> m_measurementToColorDictionary = new Dictionary<CImpedanceMeasure,Color>();

        /// <summary>
        /// Palette for selected curves, searched by findLeastUsedColor. With more than eight
        /// selected measurements, colors repeat.
        /// </summary>
        Color[] m_customColors = new Color[]
        {
          Color.Blue,
          Color.Red,
          Color.Green,
          Color.Cyan,
          Color.Orange,
          Color.YellowGreen,
          Color.Magenta,
          Color.Brown,
        };

        /// <summary>
		/// Constructs a new instance of the control.
		/// </summary>
		public ImpedanceMeasurementsControl()
			: base()
		{
			// The InitializeComponent() call is required for Windows Forms designer support.
			InitializeComponent();
            // initializeChart replaces the chart areas with one named C_CHART_AREA_NAME, and
            // drawLog10 and every later method index that name, so this order is required.
            initializeChart();
			drawLog10();

			// No row is current yet, so the details group box is hidden.
			updateCurrentMeasurement();
			updateCursorReadout();
			// Nothing is selected at start; dgvMeasurements_SelectionChanged sets this again
			// whenever selected rows exist.
			bnDelete.Enabled = false;
		}
		
		/// <summary>
		/// The data set.
		/// </summary>
		public CBand band
		{
			get { return m_band; }
			set
			{
				// Assign a non-null band: updateContents reads its measurement list right away.
				m_band = value;
				// Rebuilds the grid at once, so the new band's list, distances and limits are
				// shown without a further call.
				updateContents();
			}
		}
		
		/// <summary>
		/// Tries to select the given measurement in the list.
		/// </summary>
		/// <param name="measurement">
		/// The measurement to select.
		/// </param>
		public void selectMeasurement(CImpedanceMeasure measurement)
		{
			// Every row is visited so the selection ends up holding only rows whose measurement
			// equals the argument; if several rows are equal, each is selected and the last one
			// becomes current.
			foreach (DataGridViewRow row in dgvMeasurements.Rows)
			{
				// Rows built by updateMeasurementsList always carry their measurement in Tag, and
				// matching is by Equals rather than by reference.
				if ((row.Tag as CImpedanceMeasure).Equals(measurement))
				{
					dgvMeasurements.CurrentCell = row.Cells[0];
					row.Selected = true;
                    // Scrolls the matched row to the top of the visible list.
                    dgvMeasurements.FirstDisplayedScrollingRowIndex = row.Index;
				}
				else
				{
					// Deselecting the other rows makes this a single selection, unlike
					// updateMeasurementsList, which restores a multi-row selection.
					row.Selected = false;
				}
			}
			
			// The details box follows the current row; the chart and readout refresh through the
			// grid's SelectionChanged handler when the selection changes.
			updateCurrentMeasurement();
		}
		
		/// <summary>
		/// Refreshes current content.
		/// </summary>
		public void updateContents()
		{
			updateMeasurementsList();
			
			// With an empty band, the rebuild leaves nothing to select, so the handler is called
			// directly. This clears the curves and readout and disables Delete.
			if (m_band.impedanceMeasurements.Count == 0)
			{
				// Force refreshing of chart and cursor readout. 
				dgvMeasurements_SelectionChanged(dgvMeasurements, EventArgs.Empty);
			}
		}
		
        /// <summary>
        /// Updates list of measurements.
        /// </summary>
		void updateMeasurementsList()
		{
            // Try to preserve the vertical position of the list items.
            int verticalListPosition = dgvMeasurements.FirstDisplayedScrollingRowIndex;
            // The current row and the selected measurements are captured before Rows.Clear below
            // removes every row, then matched again by Equals on the new rows.
            DataGridViewRow selectedRow = dgvMeasurements.CurrentRow;
            IList<CImpedanceMeasure> selectedMeasurements = new List<CImpedanceMeasure>();
			foreach (DataGridViewRow row in dgvMeasurements.SelectedRows)
			{
				selectedMeasurements.Add (row.Tag as CImpedanceMeasure);
			}

            IList<CImpedanceMeasure> impedanceMeasurements = m_band.impedanceMeasurements;
            // Distances come back in the same order as the measurements and are read by the same
            // index; a NaN entry is shown as "-".
            IList<double> measurementDistances = CLogicFacade.instance.bandVerificationFacade.calculateDistance(impedanceMeasurements);
            uint lowestLimitOfUnrecognition = m_band.lowestLimitOfUnrecognition;
            uint highestLimitOfRecognition = m_band.highestLimitOfRecognition;

            // The tooltip format receives the recognition limit first, then the unrecognition
            // limit.
            dgvMeasurements.Columns["Distance"].ToolTipText = new StringBuilder().AppendFormat(Resources.Strings.DistanceTooltip, m_band.highestLimitOfRecognition, m_band.lowestLimitOfUnrecognition).ToString();
            dgvMeasurements.Rows.Clear();
            bool currentRowSet = false;
            foreach (CImpedanceMeasure measurement in impedanceMeasurements)
			{
				DataGridViewRow row = new DataGridViewRow();
                row.Tag = measurement;
				
				// The 1-based number shown, the distance and the chart series name all come from
				// this index. IndexOf returns the first equal entry, so equal measurements would
				// share one.
				int nIndex = impedanceMeasurements.IndexOf (measurement);

                // One tooltip with date, serial number, user and comment is attached to every text
                // cell of the row.
                string toolTipText = new StringBuilder().AppendFormat(Resources.Strings.MeasurementDescriptionTooltip, measurement.date, measurement.serialNumber, measurement.user, measurement.comment).ToString();

                // Cells are added in the grid's column order: UseInModel, MeasurementNumber,
                // Distance, SerialNumber.
                DataGridViewCheckBoxCell checkbox = new DataGridViewCheckBoxCell();
				checkbox.Value = measurement.useInModel;
				row.Cells.Add(checkbox);
				
				DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();
				cell.Value = nIndex + 1; // Measurement number
                cell.ToolTipText = toolTipText;
                row.Cells.Add(cell);

                cell = new DataGridViewTextBoxCell();
                double distance = measurementDistances[nIndex];

                // A fresh style per row keeps the default text color for distances below both
                // limits.
                DataGridViewCellStyle style = new DataGridViewCellStyle();
                if (!double.IsNaN(distance))
                {
                    // Coloring by thresholds: with a recognition limit of 5 and an unrecognition
                    // limit of 10, a distance of 12 turns red, 7 turns orange and 3 keeps the
                    // default color.
                    if (distance >= lowestLimitOfUnrecognition)
                    {
                        style.ForeColor = Color.Red;
                    }
                    else if (distance >= highestLimitOfRecognition)
                    {
                        style.ForeColor = Color.Orange;
                    }

                    // Shown with one decimal, for example 3.14159 becomes "3.1".
                    cell.Value = distance.ToString("f01"); // Distance
                }
                else
                {
                    cell.Value = "-";
                }
                cell.Style = style;
                cell.ToolTipText = toolTipText;
                row.Cells.Add(cell);

                cell = new DataGridViewTextBoxCell();
				cell.Value = measurement.serialNumber; // Serial number
                cell.ToolTipText = toolTipText;
                row.Cells.Add(cell);

				dgvMeasurements.Rows.Add(row);

                // Select row if it has been selected.
                if (selectedRow != null && measurement.Equals(selectedRow.Tag as CImpedanceMeasure))
                {
                    // Restores the current cell on the row whose measurement equals the one that
                    // was current before the rebuild.
                    dgvMeasurements.CurrentCell = row.Cells[0];
                    currentRowSet = true;
                }
            }

            // Restore the preserved vertical position of the list items.
            if (verticalListPosition >= 0 && verticalListPosition < dgvMeasurements.Rows.Count)
            {
                // The saved scroll index is applied only if it still exists, since the list may
                // now have fewer rows.
                dgvMeasurements.FirstDisplayedScrollingRowIndex = verticalListPosition;
            }

            // Additional management for unselecting and selecting selected rows of list.
            foreach (DataGridViewRow row in dgvMeasurements.Rows)
            {
                // Previously selected measurements are selected again. The first of them becomes
                // current only if the old current row was not found.
                if (selectedMeasurements.Contains(row.Tag as CImpedanceMeasure))
                {
                    if (!currentRowSet)
                    {
                        dgvMeasurements.CurrentCell = row.Cells[0];
                        currentRowSet = true;
                    }

                    row.Selected = true;
                }
            }
		}

        /// <summary>
        /// Returns the palette color used least often in usedColors; colors outside the palette are
        /// not counted. Example: used Blue, Red, Blue gives Blue 2, Red 1 and the rest 0, so the
        /// result is a color with zero uses. Only a strictly smaller count replaces the candidate,
        /// so on a tie the earliest entry the enumeration yields wins.
        /// </summary>
        Color findLeastUsedColor(System.Collections.Generic.ICollection<Color> usedColors)
        {
            Dictionary<Color, uint> counter = new Dictionary<Color, uint>();

            // Initialize
            for (int i = 0; i < m_customColors.Length; i++)
            {
                // Every palette color starts at zero, so colors that are not used at all can still
                // be chosen.
                counter[m_customColors[i]] = 0;
            }

            // Count usages
            foreach (Color color in usedColors)
            {
                if (counter.ContainsKey(color))
                {
                    counter[color]++;
                }
            }

            // minPair is seeded from the first entry; the palette has eight entries, so the first
            // MoveNext always succeeds.
            Dictionary<Color, uint>.Enumerator e = counter.GetEnumerator();
            e.MoveNext();
            KeyValuePair<Color, uint> minPair = e.Current;
            foreach(KeyValuePair<Color, uint> pair in counter)
            {
                if (pair.Value < minPair.Value)
                {
                    minPair = pair;
                }
            }

            return minPair.Key;
        }

        /// <summary>
        /// Updates the chart.
        /// </summary>
        private void updateChart()
        {
			// All series and axis changes are bracketed by BeginInit/EndInit, and the chart is
			// repainted after EndInit.
			chart.BeginInit();
            // Every series is removed, including the "*" placeholder from initializeChart. Legends
            // are cleared and rebuilt so that series can refer to the one named "Legend".
            chart.Series.Clear();
            chart.Legends.Clear();

            chart.Legends.Add("Legend");
            chart.Legends[0].Enabled = true;
            // The legend sits inside the plot area rather than outside it.
            chart.Legends[0].DockToChartArea = C_CHART_AREA_NAME;
            chart.Legends[0].DockInsideChartArea = true;
            // Alpha 80 makes the legend background translucent, so curves behind it stay visible.
            chart.Legends[0].BackColor = Color.FromArgb(80, 200, 200, 200);

            // Dictionary that contains mappings for measurements and colors.
            // Colors are found using LRU algorithm.
            Dictionary<CImpedanceMeasure, Color> newMeasurementToColorDictionary = new Dictionary<CImpedanceMeasure, Color>();

            // Get measurements that are selected, i.e. are visible to user.
            IList<CImpedanceMeasure> selectedMeasurements = new List<CImpedanceMeasure>();
            // The selection is read from the grid, so updateChart must run after the list has been
            // rebuilt and selected.
            foreach (DataGridViewRow row in dgvMeasurements.SelectedRows)
            {
                CImpedanceMeasure measurement = row.Tag as CImpedanceMeasure;
                selectedMeasurements.Add(measurement);
                if (m_measurementToColorDictionary.ContainsKey(measurement))
                {
                    // Only colors of measurements that are still selected are carried over.
                    newMeasurementToColorDictionary[measurement] = m_measurementToColorDictionary[measurement];
                }
            }

			IList<CImpedanceMeasure> impedanceMeasurements = m_band.impedanceMeasurements;
			foreach (CImpedanceMeasure measurement in impedanceMeasurements)
			{
				int nIndex = impedanceMeasurements.IndexOf (measurement);

				string seriesNumber = new StringBuilder().AppendFormat(Resources.Strings.Measurement, nIndex + 1).ToString();
				string phaseSeriesNumber = new StringBuilder().AppendFormat(Resources.Strings.Phase_NBR, nIndex + 1).ToString();
                // Background curves: measurements used in the model but not selected are drawn as
                // thin light-gray magnitude lines, without phase series.
                if (!selectedMeasurements.Contains(measurement) && measurement.useInModel)
                {
                    chart.Series.Add(seriesNumber);
                    chart.Series[seriesNumber].Type = SeriesChartType.Line;
				    chart.Series[seriesNumber].Color = Color.LightGray;
                    chart.Series[seriesNumber].BorderWidth = 1;
				
                    // One point per frequency bin, with the X value from binToFrequency.
                    for (int i = 0; i < CFrequencyTable.length; ++i)
				    {
					    double magnitude = measurement.samples[i].magnitude;
					    // Magnitudes above 1000, infinity included, are drawn at 1000 Ω, the same
					    // cap drawImpedanceAxis puts on the scale.
					    if (magnitude == double.PositiveInfinity || magnitude > 1000.0)
					    {
						    magnitude = 1000.0;
					    }
					
					    chart.Series[seriesNumber].Points.AddXY(
						    CFrequencyTable.binToFrequency((uint)i),
						    magnitude
					    );
				    }
                }
            }

            CComplex[] meanCurve = m_band.meanImpedanceMeasurement;
            // The black reference curve is drawn only when the band has at least two measurements
            // and a non-empty mean curve.
            if (band.impedanceMeasurements.Count > 1 && meanCurve != null && meanCurve.Length > 0)
            {
                string seriesNumber = new StringBuilder().AppendFormat(Resources.Strings.Measurement, 0).ToString();

                string meanPhaseSeriesNumber = new StringBuilder().AppendFormat(Resources.Strings.Phase_NBR, 0).ToString();
                chart.Series.Add(meanPhaseSeriesNumber);
                chart.Series[meanPhaseSeriesNumber].Type = SeriesChartType.Line;
                chart.Series[meanPhaseSeriesNumber].Color = Color.Black;
                chart.Series[meanPhaseSeriesNumber].BorderStyle = ChartDashStyle.Dot;
                chart.Series[meanPhaseSeriesNumber].BorderWidth = 1;
                // Phase curves use the secondary Y axis in degrees, while magnitudes use the
                // primary axis in ohms.
                chart.Series[meanPhaseSeriesNumber].YAxisType = AxisType.Secondary;
                // When phase curves are hidden, the series is still built but disabled.
                chart.Series[meanPhaseSeriesNumber].Enabled = ShowPhaseCurves.Checked;
                
                chart.Series.Add(seriesNumber);
                chart.Series[seriesNumber].Type = SeriesChartType.Line;
                chart.Series[seriesNumber].Color = Color.Black;
                chart.Series[seriesNumber].BorderWidth = 2;
                chart.Series[seriesNumber].Legend = "Legend";
                chart.Series[seriesNumber].LegendText = Resources.Strings.Reference;

                for (int i = 0; i < CFrequencyTable.length; ++i)
                {
                    double magnitude = meanCurve[i].magnitude;
                    if (magnitude == double.PositiveInfinity || magnitude > 1000.0)
                    {
                        magnitude = 1000.0;
                    }

                    // Radians to degrees, for example π/2 becomes 90.
                    double phase = meanCurve[i].phase * 180 / System.Math.PI;

                    chart.Series[seriesNumber].Points.AddXY(
                        CFrequencyTable.binToFrequency((uint)i),
                        magnitude
                    );

                    chart.Series[meanPhaseSeriesNumber].Points.AddXY(
                        CFrequencyTable.binToFrequency((uint)i),
                        phase
                    );
                }
            }
			
            // Selected measurements are added last, each with a dotted phase series and a solid
            // magnitude series in one shared color.
            foreach (CImpedanceMeasure measurement in impedanceMeasurements)
            {
                int nIndex = impedanceMeasurements.IndexOf (measurement);

                string seriesNumber = new StringBuilder().AppendFormat(Resources.Strings.Measurement, nIndex + 1).ToString();
                string phaseSeriesNumber = new StringBuilder().AppendFormat(Resources.Strings.Phase_NBR, nIndex + 1).ToString();
                if (selectedMeasurements.Contains(measurement))
                {
                    Color color;
                    if (!newMeasurementToColorDictionary.TryGetValue(measurement, out color))
                    {
                        // The values include colors assigned earlier in this loop, so two newly
                        // selected measurements get different colors while unused palette colors
                        // remain.
                        color = findLeastUsedColor(newMeasurementToColorDictionary.Values);
                        newMeasurementToColorDictionary[measurement] = color;
                    }

                    chart.Series.Add(phaseSeriesNumber);
                    chart.Series[phaseSeriesNumber].Type = SeriesChartType.Line;
                    chart.Series[phaseSeriesNumber].Color = color;
                    chart.Series[phaseSeriesNumber].BorderStyle = ChartDashStyle.Dot;
                    chart.Series[phaseSeriesNumber].BorderWidth = 1;
                    chart.Series[phaseSeriesNumber].YAxisType = AxisType.Secondary;
                    chart.Series[phaseSeriesNumber].Enabled = ShowPhaseCurves.Checked;

                    chart.Series.Add(seriesNumber);
                    chart.Series[seriesNumber].Type = SeriesChartType.Line;
                    chart.Series[seriesNumber].Color = color;
                    chart.Series[seriesNumber].BorderStyle = ChartDashStyle.Solid;
                    chart.Series[seriesNumber].BorderWidth = 2;
                    chart.Series[seriesNumber].Legend = "Legend";
                    // The legend shows the formatted measurement label, which carries the 1-based
                    // number.
                    chart.Series[seriesNumber].LegendText = seriesNumber;

                    for (int i = 0; i < CFrequencyTable.length; ++i)
                    {
                        double magnitude = measurement.samples[i].magnitude;
                        if (magnitude == double.PositiveInfinity || magnitude > 1000.0)
                        {
                            magnitude = 1000.0;
                        }

                        double phase = measurement.samples[i].phase * 180 / System.Math.PI;

                        chart.Series[seriesNumber].Points.AddXY(
                            CFrequencyTable.binToFrequency((uint)i),
                            magnitude
                        );

                        chart.Series[phaseSeriesNumber].Points.AddXY(
                            CFrequencyTable.binToFrequency((uint)i),
                            phase
                        );
                    }
                }
            }
			
			// The new map replaces the old one, so deselected measurements drop out and get a
			// possibly different color when selected again.
			m_measurementToColorDictionary = newMeasurementToColorDictionary;

            // Determine the maximum measurement value.
            double maxMagnitude = 0;
            double maxPhase = 0;

            // Axis ranges are taken only from measurements used in the model. A selected
            // measurement that is not used in the model does not widen the scale.
            foreach (CImpedanceMeasure measurement in impedanceMeasurements)
            {
                if (measurement.useInModel)
                {
                    if (maxMagnitude < measurement.maxMagnitude)
                    {
                        maxMagnitude = measurement.maxMagnitude;
                    }

                    if (maxPhase < measurement.maxPhase)
                    {
                        maxPhase = measurement.maxPhase;
                    }
                }
            }
			
			// With no measurements, a flat placeholder from 20 Hz to 21 kHz keeps the X grid
			// visible. The defaults give a 0–30 Ω scale, and π selects the ±180° phase layout.
			if (impedanceMeasurements.Count == 0)
			{
				// Draw dummy series.
				// This series should not be removed later as we want to keep the X-axis grid visible.
				string seriesNumber = "*";
				chart.Series.Add(seriesNumber);
				chart.Series[seriesNumber].Type = SeriesChartType.Line;
				chart.Series[seriesNumber].Color = Color.Black;
				chart.Series[seriesNumber].BorderWidth = 1;
				chart.Series[seriesNumber].Points.AddXY(20.0, 0.0);
				chart.Series[seriesNumber].Points.AddXY(21000.0, 0.0);
				
				maxMagnitude = 30.0;
				maxPhase = System.Math.PI;
			}
			
            // Example: a maximum of 30 gives an interval of 5 and a scale of 0–30. An all-small
            // maxPhase, below π/2, gives the ±90° layout.
            drawImpedanceAxis(maxMagnitude);
            drawPhaseAxis(maxPhase);

			chart.EndInit();
		    chart.Invalidate();
        }

        /// <summary>
        /// Updates the cursor readout.
        /// </summary>
        void updateCursorReadout()
        {
            // A NaN X position means no cursor has been placed. Without measurements there is
            // nothing to read out, so the lower panel collapses.
            if (!double.IsNaN(chart.ChartAreas[C_CHART_AREA_NAME].CursorX.Position) && m_band.impedanceMeasurements.Count > 0)
            {
                IList<CImpedanceMeasure> impedanceMeasurements = m_band.impedanceMeasurements;
                dgvCursorReadoutForMeanCurve.Rows.Clear();
                // The X axis is logarithmic, so the cursor position is the logarithm of the
                // frequency to the axis base: in base 10 a position of 3 means 1000 Hz, which is
                // then snapped to its bin.
                uint binNumber = CFrequencyTable.frequencyToBin(System.Math.Pow(chart.ChartAreas[C_CHART_AREA_NAME].AxisX.LogarithmBase, chart.ChartAreas[C_CHART_AREA_NAME].CursorX.Position));
                // The header shows the frequency of the bin the cursor was snapped to, not the raw
                // cursor frequency.
                dgvCursorReadoutForMeanCurve.Columns["MeanImpedance"].HeaderText = new StringBuilder().AppendFormat(Resources.Strings.ImpedanceAtFrequency, CFrequencyTable.binToFrequency(binNumber)).ToString();

                // The mean curve is indexed by the same bin number as the samples.
                CComplex meanValue = m_band.meanImpedanceMeasurement[(int)binNumber];
                DataGridViewRow meanRow = new DataGridViewRow();
                DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();
                // The first readout row is the reference (mean) curve, labeled with the Ref
                // string.
                cell.Value = Resources.Strings.Ref;
                meanRow.Cells.Add(cell);

                cell = new DataGridViewTextBoxCell();
                cell.Value = new StringBuilder()
                                    .AppendFormat(Resources.Strings.ImpedanceAtCursor, meanValue.magnitude, meanValue.phase * 180 / System.Math.PI)
                                    .ToString();
                meanRow.Cells.Add(cell);
                dgvCursorReadoutForMeanCurve.Rows.Add(meanRow);

                // The lower panel's height starts at the mean grid's height and grows by one row
                // height per selected measurement.
                int lowerPanelHeight = dgvCursorReadoutForMeanCurve.Height;
                dgvCursorReadout.Rows.Clear();
                foreach (DataGridViewRow row in dgvMeasurements.SelectedRows)
                {
                    CComplex value = (row.Tag as CImpedanceMeasure).samples[(int)binNumber];
                    DataGridViewRow newRow = new DataGridViewRow();
                    cell = new DataGridViewTextBoxCell();
                    // The 1-based measurement number is stored as an integer, so the sort below
                    // orders the rows numerically.
                    cell.Value = impedanceMeasurements.IndexOf(row.Tag as CImpedanceMeasure) + 1;
                    newRow.Cells.Add(cell);

                    cell = new DataGridViewTextBoxCell();
                    cell.Value = new StringBuilder()
                                        .AppendFormat(Resources.Strings.ImpedanceAtCursor, value.magnitude, value.phase * 180 / System.Math.PI)
                                        .ToString();
                    newRow.Cells.Add(cell);

                    lowerPanelHeight += newRow.Height;
                    dgvCursorReadout.Rows.Add(newRow);
                }

                // SelectedRows may not follow list order, so the rows are sorted by curve number.
                dgvCursorReadout.Sort(dgvCursorReadout.Columns["Curve"], ListSortDirection.Ascending);

                // Sizes the lower panel to fit the readout. For example, a height of 500, a
                // splitter width of 4, a vertical margin of 6 and a lower height of 88 put the
                // splitter at 402.
                splitContainer.SplitterDistance = splitContainer.Height - splitContainer.SplitterWidth - splitContainer.Margin.Vertical - lowerPanelHeight;
                splitContainer.Panel2Collapsed = false;
            }
            else
            {
                splitContainer.Panel2Collapsed = true;
            }
        }
		
		/// <summary>
		/// Updates information about selected measurement.
		/// </summary>
		void updateCurrentMeasurement()
		{
			// The details box follows the current row, which can differ from the selected rows in
			// a multi-row selection.
			DataGridViewRow row = dgvMeasurements.CurrentRow;
			if (row != null)
			{
				CImpedanceMeasure measurement = row.Tag as CImpedanceMeasure;
				
				gbSelectedMeasurement.Visible = true;
				// The box is placed 6 pixels below the Add button.
				gbSelectedMeasurement.Top = bnAdd.Bottom + 6;
				gbSelectedMeasurement.Text = new StringBuilder().AppendFormat(Resources.Strings.SelectedMeasurement, m_band.impedanceMeasurements.IndexOf(measurement) + 1).ToString();
				
				// Shows the date with a double space between the date and the time.
				tbDate.Text = measurement.date.ToString("yyyy-MM-dd  HH:mm:ss");
				tbSerialNumber.Text = measurement.serialNumber;
				tbUser.Text = measurement.user;
				tbComment.Text = measurement.comment;
			}
			else
			{
				gbSelectedMeasurement.Visible = false;
			}
		}
		
		/// <summary>
		/// Initializes chart.
		/// </summary>
		void initializeChart()
		{
			// Dummy series for showing empty chart area while user does not select anything.
			string seriesNumber = "*";

			// Replaces the chart area named "Default" that InitializeComponent created with one
			// area named C_CHART_AREA_NAME that fills the whole chart.
			chart.ChartAreas.Clear();
			chart.ChartAreas.Add(C_CHART_AREA_NAME);
			chart.ChartAreas[C_CHART_AREA_NAME].Position = new ElementPosition(0.0f, 0.0f, 100f, 100f);

			chart.Series.Clear();
			chart.Series.Add(seriesNumber);
			chart.Series[seriesNumber].Type = SeriesChartType.Line;
			chart.Series[seriesNumber].Color = Color.Black;
			chart.Series[seriesNumber].BorderWidth = 1;
			// Hides the legend from InitializeComponent; updateChart replaces all legends later.
			chart.Legends[0].Enabled = false;

			// Configure X-axis.
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.Enabled = AxisEnabled.True;
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.Title = Resources.Strings.Hz;
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.Minimum = 20.0;
			// The X range runs from 20 Hz up to the configured model maximum frequency.
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.Maximum = CUtilityFacade.instance.constantsFacade.general.maxFrequencyForModel;
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.MajorGrid.LineColor = Color.LightGray;
			// On the logarithmic X axis, an interval of 1 is one step in axis units, that is one
			// power of the logarithm base.
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.MajorGrid.Interval = 1;
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.MajorGrid.LineWidth = 2;
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.MajorGrid.LineStyle = ChartDashStyle.Dash;
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.MajorTickMark.Interval = 1;
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.Logarithmic = true;
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.View.Zoomable = true;
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.ScrollBar.PositionInside = false;
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.View.SmallScrollSize = 0.01;
			// A cursor interval of 0 leaves the cursor unsnapped; updateCursorReadout does its own
			// snapping to frequency bins.
			chart.ChartAreas[C_CHART_AREA_NAME].CursorX.UserEnabled = true;
			chart.ChartAreas[C_CHART_AREA_NAME].CursorX.UserSelection = true;
			chart.ChartAreas[C_CHART_AREA_NAME].CursorX.Interval = 0;
			
			// Draw dummy strip, causing X-axis to be visible.
			chart.Series[seriesNumber].Points.AddXY(20.0, 0.0);
			chart.Series[seriesNumber].Points.AddXY(21000.0, 0.0);
			
			// Configure primary Y axis.
			chart.ChartAreas[C_CHART_AREA_NAME].AxisY.Enabled = AxisEnabled.True;
			chart.ChartAreas[C_CHART_AREA_NAME].AxisY.Title = Resources.Strings.Ohm;
			chart.ChartAreas[C_CHART_AREA_NAME].AxisY.LabelStyle.Format = "f0";
			// Default scale: 40 gives an interval of 5 and a range of 0–40.
			drawImpedanceAxis (40.0);
			chart.ChartAreas[C_CHART_AREA_NAME].AxisY.View.Zoomable = true;
			chart.ChartAreas[C_CHART_AREA_NAME].AxisY.ScrollBar.PositionInside = false;
			
			// Configure secondary Y axis.
			chart.ChartAreas[C_CHART_AREA_NAME].AxisY2.Enabled = AxisEnabled.True;
			chart.ChartAreas[C_CHART_AREA_NAME].AxisY2.Title = Resources.Strings.Degrees;
			// A phase of 0 is below π/2, which selects the ±90° layout.
			drawPhaseAxis (0.0);
			chart.ChartAreas[C_CHART_AREA_NAME].AxisY2.View.Zoomable = true;
			
			// Allow cursor in Y direction.
			chart.ChartAreas[C_CHART_AREA_NAME].CursorY.UserEnabled = true;
			chart.ChartAreas[C_CHART_AREA_NAME].CursorY.UserSelection = true;
			chart.ChartAreas[C_CHART_AREA_NAME].CursorY.Interval = 0;
		}
		
		/// <summary>
		/// Draws impedance axis.
		/// </summary>
		/// <param name="maxMagnitude">Maximal magnitude.</param>
		void drawImpedanceAxis(double maxMagnitude)
		{
			// Clears earlier custom labels and strip lines, so repeated calls do not stack them.
			chart.ChartAreas[C_CHART_AREA_NAME].AxisY.Minimum = 0.0;
			chart.ChartAreas[C_CHART_AREA_NAME].AxisY.MajorGrid.Enabled = true;
			chart.ChartAreas[C_CHART_AREA_NAME].AxisY.MajorGrid.LineColor = Color.LightGray;
            chart.ChartAreas[C_CHART_AREA_NAME].AxisY.MajorTickMark.Enabled = true;
			chart.ChartAreas[C_CHART_AREA_NAME].AxisY.CustomLabels.Clear();
			chart.ChartAreas[C_CHART_AREA_NAME].AxisY.StripLines.Clear();
			
            // Limit maximum value
            if (maxMagnitude > 1000.0)
            {
                // Limit the scale to 1000 Ohms.
                maxMagnitude = 1000;
            }

			// Round the maximum up to the next multiple of ten.
			double maximum = System.Math.Ceiling (maxMagnitude / 10) * 10;

			// Find out the tick interval. The target is to have at most 5 intervals.
			double exponent = 1;
			while (maximum / exponent > 10.0) exponent *= 10;
			// Interval choice: the maximum is first rounded up to a multiple of ten, and the
			// exponent grows by tens until maximum/exponent is at most 10. A ratio above 5 uses
			// the exponent, above 2 half of it, otherwise a fifth. Example: 123 becomes 130,
			// exponent 100, ratio 1.3, interval 20.
			double interval;
			if (maximum / exponent > 5.0)
			{
				interval = 1.0 * exponent;
			}
			else
			{
				if (maximum / exponent > 2.0)
				{
					interval = 0.5 * exponent;
				}
				else
				{
					interval = 0.2 * exponent;
				}
			}

			// Round the maximum based on the tick interval.
			maximum = maximum + (System.Math.Ceiling (maximum / interval) - maximum / interval) * interval;

			// Configure the scale.
			chart.ChartAreas[C_CHART_AREA_NAME].AxisY.Maximum = maximum;
			chart.ChartAreas[C_CHART_AREA_NAME].AxisY.MajorGrid.Interval = interval;
			chart.ChartAreas[C_CHART_AREA_NAME].AxisY.MajorTickMark.Interval = interval;
			chart.ChartAreas[C_CHART_AREA_NAME].AxisY.Interval = interval;
		}
		
		/// <summary>
		/// Draws phase axis.
		/// </summary>
		/// <param name="maxMagnitude">Maximal magnitude in radians.</param>
		void drawPhaseAxis(double maxMagnitude)
		{
			chart.ChartAreas[C_CHART_AREA_NAME].AxisY2.MajorGrid.Enabled = true;
			chart.ChartAreas[C_CHART_AREA_NAME].AxisY2.MajorGrid.LineColor = Color.LightGray;
			chart.ChartAreas[C_CHART_AREA_NAME].AxisY2.MajorGrid.LineWidth = 1;
			chart.ChartAreas[C_CHART_AREA_NAME].AxisY2.MajorGrid.LineStyle = ChartDashStyle.Dot;
            chart.ChartAreas[C_CHART_AREA_NAME].AxisY2.MajorTickMark.Enabled = true;
			chart.ChartAreas[C_CHART_AREA_NAME].AxisY2.CustomLabels.Clear();
			chart.ChartAreas[C_CHART_AREA_NAME].AxisY2.StripLines.Clear();
			
			// The argument is in radians. Below π/2 the axis spans ±90° with 30° ticks; otherwise
			// it spans ±180° with 45° ticks.
			if (maxMagnitude < System.Math.PI/2)
			{
				chart.ChartAreas[C_CHART_AREA_NAME].AxisY2.Minimum = -90;
				chart.ChartAreas[C_CHART_AREA_NAME].AxisY2.Maximum = 90;
				chart.ChartAreas[C_CHART_AREA_NAME].AxisY2.MajorTickMark.Interval = 30;
				chart.ChartAreas[C_CHART_AREA_NAME].AxisY2.MajorGrid.Interval = 180;
				chart.ChartAreas[C_CHART_AREA_NAME].AxisY2.MajorGrid.IntervalOffset = 90;
				// Each custom label spans ±5° around its value, so its text is centered on that
				// value.
				chart.ChartAreas[C_CHART_AREA_NAME].AxisY2.CustomLabels.Add(-95, -85, "-90", 0, LabelMark.None);
				chart.ChartAreas[C_CHART_AREA_NAME].AxisY2.CustomLabels.Add(-65, -55, "-60", 0, LabelMark.None);
				chart.ChartAreas[C_CHART_AREA_NAME].AxisY2.CustomLabels.Add(-35, -25, "-30", 0, LabelMark.None);
				chart.ChartAreas[C_CHART_AREA_NAME].AxisY2.CustomLabels.Add(-5, 5, "0", 0, LabelMark.None);
				chart.ChartAreas[C_CHART_AREA_NAME].AxisY2.CustomLabels.Add(25, 35, "30", 0, LabelMark.None);
				chart.ChartAreas[C_CHART_AREA_NAME].AxisY2.CustomLabels.Add(55, 65, "60", 0, LabelMark.None);
				chart.ChartAreas[C_CHART_AREA_NAME].AxisY2.CustomLabels.Add(85, 95, "90", 0, LabelMark.None);
			}
			else
			{
				chart.ChartAreas[C_CHART_AREA_NAME].AxisY2.Minimum = -180;
				chart.ChartAreas[C_CHART_AREA_NAME].AxisY2.Maximum = 180;
				chart.ChartAreas[C_CHART_AREA_NAME].AxisY2.MajorTickMark.Interval = 45;
				chart.ChartAreas[C_CHART_AREA_NAME].AxisY2.MajorGrid.Interval = 360;
				chart.ChartAreas[C_CHART_AREA_NAME].AxisY2.MajorGrid.IntervalOffset = 180;
				chart.ChartAreas[C_CHART_AREA_NAME].AxisY2.CustomLabels.Add(-185, -175, "-180", 0, LabelMark.None);
				chart.ChartAreas[C_CHART_AREA_NAME].AxisY2.CustomLabels.Add(-95, -85, "-90", 0, LabelMark.None);
				chart.ChartAreas[C_CHART_AREA_NAME].AxisY2.CustomLabels.Add(-50, -40, "-45", 0, LabelMark.None);
				chart.ChartAreas[C_CHART_AREA_NAME].AxisY2.CustomLabels.Add(-5, 5, "0", 0, LabelMark.None);
				chart.ChartAreas[C_CHART_AREA_NAME].AxisY2.CustomLabels.Add(40, 50, "45", 0, LabelMark.None);
				chart.ChartAreas[C_CHART_AREA_NAME].AxisY2.CustomLabels.Add(85, 95, "90", 0, LabelMark.None);
				chart.ChartAreas[C_CHART_AREA_NAME].AxisY2.CustomLabels.Add(175, 185, "180", 0, LabelMark.None);
			}
		}
		
		/// <summary>
		/// Draws log10 values on chart's logarithmic axis.
		/// </summary>
		void drawLog10()
		{
			// Positions on this axis are log10 of the frequency, so the 100 Hz label spans 1.9–2.1
			// around log10(100) = 2.
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.LogarithmBase = 10;
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.CustomLabels.Clear();
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.StripLines.Clear();
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.LabelStyle.OffsetLabels = false;

			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.CustomLabels.Add(1.22, 1.4, "20", 0, LabelMark.None);
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.CustomLabels.Add(1.65, 1.75, "50", 0, LabelMark.None);
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.CustomLabels.Add(1.9, 2.1, "100", 0, LabelMark.None);
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.CustomLabels.Add(2.22, 2.4, "200", 0, LabelMark.None);
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.CustomLabels.Add(2.64, 2.8, "500", 0, LabelMark.None);
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.CustomLabels.Add(2.9, 3.1, "1k", 0, LabelMark.None);
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.CustomLabels.Add(3.22, 3.4, "2k", 0, LabelMark.None);
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.CustomLabels.Add(3.64, 3.77, "5k", 0, LabelMark.None);
			
			// Offset the labels to the right direction.
			double offset = 0.69; 
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.LabelStyle.IntervalOffset = offset;
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.MajorGrid.IntervalOffset = offset;
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.MajorTickMark.IntervalOffset = offset;

			// Configure X-grid.
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.MinorGrid.Enabled = true;
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.MinorGrid.Interval = 1;
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.MinorGrid.IntervalOffset = -0.301;
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.MinorGrid.LineColor = Color.LightGray;
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.MinorGrid.LineWidth = 1;
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.MinorGrid.LineStyle = ChartDashStyle.Dash;			
		}
		
		/// <summary>
		/// Draws log IEC values on chart's logarithmic axis.
		/// </summary>
		void drawLogIEC()
		{
			// updateCursorReadout converts cursor positions with AxisX.LogarithmBase, so the
			// readout follows whichever base is active.
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.LogarithmBase = 1.9964;
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.CustomLabels.Clear();
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.StripLines.Clear();
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.LabelStyle.OffsetLabels = false;

			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.CustomLabels.Add(4.75, 5.3, "31.5", 0, LabelMark.None);
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.CustomLabels.Add(5.85, 6.25, "63", 0, LabelMark.None);
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.CustomLabels.Add(6.75, 7.3, "125", 0, LabelMark.None);
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.CustomLabels.Add(7.75, 8.3, "250", 0, LabelMark.None);
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.CustomLabels.Add(8.75, 9.3, "500", 0, LabelMark.None);
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.CustomLabels.Add(9.85, 10.25, "1k", 0, LabelMark.None);
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.CustomLabels.Add(10.85, 11.25, "2k", 0, LabelMark.None);
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.CustomLabels.Add(11.85, 12.25, "4k", 0, LabelMark.None);
			
			// Create strip lines.
			StripLine stripLine = null;
			// Makes 13 iterations, adding two dashed strip lines at i+1.333 and i+1.666, which
			// splits each unit step into thirds: 26 lines in all.
			for (double i = 0; i < 13; i++)
			{
				stripLine = new StripLine();
				stripLine.BorderStyle = ChartDashStyle.Dash;
				stripLine.IntervalOffset = i+1.333;
				stripLine.BorderColor = Color.LightGray;
				stripLine.BorderWidth = 1;
				chart.ChartAreas[C_CHART_AREA_NAME].AxisX.StripLines.Add(stripLine);
				
				stripLine = new StripLine();
				stripLine.BorderStyle = ChartDashStyle.Dash;
				stripLine.IntervalOffset = i+1.666;
				stripLine.BorderColor = Color.LightGray;
				stripLine.BorderWidth = 1;
				chart.ChartAreas[C_CHART_AREA_NAME].AxisX.StripLines.Add(stripLine);
			}

			// Offset the labels to the right direction.
			double offset = 0.65; 
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.LabelStyle.IntervalOffset = offset;
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.MajorGrid.IntervalOffset = offset;
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.MajorTickMark.IntervalOffset = offset;

			// Configure X-grid.
			chart.ChartAreas[C_CHART_AREA_NAME].AxisX.MinorGrid.Enabled = false;
		}

        void bnAdd_Click(object sender, EventArgs e)
        {
            // The control does not add anything itself; AddClick subscribers do the adding.
            OnAddClick(e);
        }

        void bnDelete_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Resources.Strings.DeleteSelectedMeasurementsQuestion,
                                Resources.Strings.MessageBoxHeader,
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                // Each selected row is removed from both the grid and the band's list; the row's
                // Tag still holds its measurement after removal.
                foreach (DataGridViewRow row in dgvMeasurements.SelectedRows)
                {
                    dgvMeasurements.Rows.Remove(row);
                    m_band.impedanceMeasurements.Remove(row.Tag as CImpedanceMeasure);
                }

                if (m_band.impedanceMeasurements.Count > 0)
                {
                    // If no remaining row is ticked, the first measurement becomes used in the
                    // model, so the mean always has an input. The mean is recomputed only while
                    // measurements remain.
                    if (numberOfSelectedMeasurements == 0)
                    {
                        m_band.impedanceMeasurements[0].useInModel = true;
                    }

                    m_band.calculateMeanMeasurement();
                }

                // DataChanged is raised after any confirmed deletion, including one that empties
                // the band.
                OnDataChanged(new EventArgs());
            }
        }

        void ZoomOut_Click(object sender, EventArgs e)
        {
        	// Resets the X and primary Y zoom.
        	chart.ChartAreas[C_CHART_AREA_NAME].AxisX.View.ZoomReset(0);
        	chart.ChartAreas[C_CHART_AREA_NAME].AxisY.View.ZoomReset(0);
        }

        void LogarithmicBase10_Click(object sender, EventArgs e)
        {
            // The two base items act as a radio pair: exactly one is checked after either click.
            LogarithmicBase10.Checked = true;
            LogarithmicBaseIEC.Checked = false;
            drawLog10();
        }

        void LogarithmicBaseIEC_Click(object sender, EventArgs e)
        {
            LogarithmicBase10.Checked = false;
            LogarithmicBaseIEC.Checked = true;
            drawLogIEC();
        }

        void ShowPhaseCurves_Click(object sender, EventArgs e)
        {
            // ShowPhaseCurves has CheckOnClick set, so Checked already holds the new state when
            // the series are rebuilt.
            updateChart();
        }

        void chart_CursorPositionChanged(object sender, CursorEventArgs e)
        {
            // Wired to both CursorPositionChanging and CursorPositionChanged, so the readout also
            // updates while the cursor is being dragged.
            updateCursorReadout();
        }

        protected virtual void OnAddClick(EventArgs e)
        {
            // Without subscribers the event is null, and nothing is raised.
            if (AddClick != null)
            {
                AddClick(this, e);
            }
        }

        protected virtual void OnDataChanged(EventArgs e)
        {
            if (DataChanged != null)
            {
                DataChanged(this, e);
            }
        }

        void dgvMeasurements_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only the use-in-model checkbox column changes the band; other columns are read-only.
            if (dgvMeasurements.Columns[e.ColumnIndex].Name == "UseInModel")
            {
                DataGridViewRow row = dgvMeasurements.Rows[e.RowIndex];
				CImpedanceMeasure measurement = row.Tag as CImpedanceMeasure;
				if (measurement != null)
                {
					// Convert.ToBoolean maps a null cell value to false.
					measurement.useInModel = Convert.ToBoolean (row.Cells["UseInModel"].Value);
                    // The mean is recomputed before DataChanged, so listeners see the updated
                    // mean.
                    m_band.calculateMeanMeasurement();
                    // Posting the event defers the listeners until the grid has finished handling
                    // this value change.
                    BeginInvoke(new MethodInvoker(delegate { OnDataChanged(new EventArgs()); }));
				}
            }
        }
        
        void dgvMeasurements_SelectionChanged(object sender, EventArgs e)
        {
            bnDelete.Enabled = dgvMeasurements.SelectedRows.Count > 0;
            updateCurrentMeasurement();
			updateChart();
			updateCursorReadout();
		}

		void dgvMeasurements_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			// A checkbox edit otherwise stays uncommitted until the cell loses focus; committing
			// on the dirty state makes CellValueChanged fire on each click.
			if (dgvMeasurements.IsCurrentCellDirty)
			{
				dgvMeasurements.CommitEdit(DataGridViewDataErrorContexts.Commit);
			}
		}

		void dgvMeasurements_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
		    if (dgvMeasurements.Columns[e.ColumnIndex].Name != "UseInModel")
                return;

            // Keeps at least one measurement in the model. With rows 1 and 3 ticked, unticking 3
            // is allowed (count 2); unticking 1 afterwards is cancelled (count 1, and this box is
            // ticked).
            if (numberOfSelectedMeasurements == 1 && Convert.ToBoolean(dgvMeasurements.Rows[e.RowIndex].Cells["UseInModel"].Value))
            {
                e.Cancel = true;
                // Mono shows the box unticked although the edit is cancelled; the rebuild shows it ticked.
                BeginInvoke(new MethodInvoker(updateContents));
            }
            else
            {
                // Any other click on a checkbox, including ticking a box, is allowed.
                e.Cancel = false;
            }
        }

        void dgvMeasurements_EnabledChanged(object sender, EventArgs e)
        {
            // Ensure that toggling Enabled property will not force the sorting of rows.
            if (dgvMeasurements.Enabled && dgvMeasurements.FirstDisplayedScrollingRowIndex >= 0)
            {
                // The first displayed row is saved before the scroll bars are switched and
                // restored afterwards, so the list keeps its scroll position.
                int displayedIndex = dgvMeasurements.FirstDisplayedScrollingRowIndex;
                dgvMeasurements.ScrollBars = ScrollBars.Vertical;
                dgvMeasurements.ScrollBars = ScrollBars.Both;
                dgvMeasurements.FirstDisplayedScrollingRowIndex = displayedIndex;
            }
        }

        /// <summary>
        /// Dispose.
        /// </summary>
        /// <param name="disposing">Dispose indicator.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is released only on explicit disposal, not from a
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            // call base class Dispose()
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Counts grid rows whose UseInModel checkbox is ticked, whether or not those rows are
        /// selected. A null cell value counts as unticked.
        /// </summary>
        int numberOfSelectedMeasurements
        {
        	get
        	{
                int count = 0;
	            foreach (DataGridViewRow row in dgvMeasurements.Rows)
	            {
	                // Reads the grid cells, not the band, so it reflects checkbox edits committed
	                // by dgvMeasurements_CurrentCellDirtyStateChanged.
	                if (Convert.ToBoolean(row.Cells["UseInModel"].Value))
	                {
	                    ++count;
	                }
	            }
	        	return count;
        	}
        }
        
        /// <summary>
        /// Creates and lays out the child controls and wires every event handler used above. The
        /// chart area named "Default" and the two spline series it creates are replaced by
        /// initializeChart, which also hides its "Default" legend.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Dundas.Charting.WinControl.ChartArea chartArea1 = new Dundas.Charting.WinControl.ChartArea();
            Dundas.Charting.WinControl.Legend legend1 = new Dundas.Charting.WinControl.Legend();
            Dundas.Charting.WinControl.Series series1 = new Dundas.Charting.WinControl.Series();
            Dundas.Charting.WinControl.Series series2 = new Dundas.Charting.WinControl.Series();
            Dundas.Charting.WinControl.Title title1 = new Dundas.Charting.WinControl.Title();
            DataGridViewCellStyle dgvCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.chart = new Dundas.Charting.WinControl.Chart();
            this.chartContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ZoomOut = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.LogarithmicBase10 = new System.Windows.Forms.ToolStripMenuItem();
            this.LogarithmicBaseIEC = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ShowPhaseCurves = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.bnDelete = new System.Windows.Forms.Button();
            this.bnAdd = new System.Windows.Forms.Button();
            this.gbSelectedMeasurement = new System.Windows.Forms.GroupBox();
            this.tbComment = new System.Windows.Forms.TextBox();
            this.tbUser = new System.Windows.Forms.TextBox();
            this.tbSerialNumber = new System.Windows.Forms.TextBox();
            this.tbDate = new System.Windows.Forms.TextBox();
            this.lblComment = new System.Windows.Forms.Label();
            this.lblUser = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblSerialNumber = new System.Windows.Forms.Label();
            this.dgvMeasurements = new System.Windows.Forms.DataGridView();
            this.UseInModel = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.MeasurementNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Distance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SerialNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvCursorReadout = new System.Windows.Forms.DataGridView();
            this.Curve = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Impedance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvCursorReadoutForMeanCurve = new System.Windows.Forms.DataGridView();
            this.MeanCurve = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MeanImpedance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
            this.chartContextMenuStrip.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.gbSelectedMeasurement.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMeasurements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCursorReadout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCursorReadoutForMeanCurve)).BeginInit();
            this.SuspendLayout();
            // 
            // chart
            // 
            this.chart.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            chartArea1.AxisX.LabelStyle.Format = "G";
            chartArea1.AxisX.MajorGrid.Enabled = false;
            chartArea1.AxisX.Margin = false;
            chartArea1.AxisY.LabelStyle.Format = "G";
            chartArea1.AxisY.MajorGrid.Enabled = false;
            chartArea1.Name = "Default";
            this.chart.ChartAreas.Add(chartArea1);
            this.chart.ContextMenuStrip = this.chartContextMenuStrip;
            legend1.Alignment = System.Drawing.StringAlignment.Far;
            legend1.Docking = Dundas.Charting.WinControl.LegendDocking.Bottom;
            legend1.Name = "Default";
            this.chart.Legends.Add(legend1);
            this.chart.Location = new System.Drawing.Point(0, 0);
            this.chart.Name = "chart";
            this.chart.Palette = Dundas.Charting.WinControl.ChartColorPalette.None;
            series1.BorderColor = System.Drawing.Color.FromArgb(64, 64, 64);
            series1.BorderWidth = 2;
            series1.ChartType = "Spline";
            series1.Name = "Series1";
            series1.ShadowOffset = 1;
            series2.BorderColor = System.Drawing.Color.FromArgb(64, 64, 64);
            series2.BorderWidth = 2;
            series2.ChartType = "Spline";
            series2.Name = "Series2";
            series2.ShadowOffset = 1;
            this.chart.Series.Add(series1);
            this.chart.Series.Add(series2);
            this.chart.Size = new System.Drawing.Size(594, 500);
            this.chart.TabIndex = 6;
            this.chart.Text = "chart1";
            title1.Name = "Title1";
            this.chart.Titles.Add(title1);
            this.chart.CursorPositionChanging += new Dundas.Charting.WinControl.Chart.CursorEventHandler (chart_CursorPositionChanged);
            this.chart.CursorPositionChanged += new Dundas.Charting.WinControl.Chart.CursorEventHandler (chart_CursorPositionChanged);
            // 
            // contextMenuStripChart
            // 
            this.chartContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ZoomOut,
            this.toolStripSeparator1,
            this.LogarithmicBase10,
            this.LogarithmicBaseIEC,
            this.toolStripSeparator2,
            this.ShowPhaseCurves});
            this.chartContextMenuStrip.Name = "contextMenuStripChart";
            this.chartContextMenuStrip.ShowCheckMargin = true;
            this.chartContextMenuStrip.ShowImageMargin = false;
            this.chartContextMenuStrip.Size = new System.Drawing.Size(186, 104);
            // 
            // ZoomOut
            // 
            this.ZoomOut.Name = "ZoomOut";
            this.ZoomOut.Size = new System.Drawing.Size(185, 22);
            this.ZoomOut.Text = "Zoom out";
            this.ZoomOut.Click += new System.EventHandler(this.ZoomOut_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(182, 6);
            // 
            // LogarithmicBase10
            // 
            this.LogarithmicBase10.Checked = true;
            this.LogarithmicBase10.CheckState = System.Windows.Forms.CheckState.Checked;
            this.LogarithmicBase10.Name = "LogarithmicBase10";
            this.LogarithmicBase10.Size = new System.Drawing.Size(185, 22);
            this.LogarithmicBase10.Text = "Logarithmic base 10";
            this.LogarithmicBase10.Click += new System.EventHandler(this.LogarithmicBase10_Click);
            // 
            // LogarithmicBaseIEC
            // 
            this.LogarithmicBaseIEC.Name = "LogarithmicBaseIEC";
            this.LogarithmicBaseIEC.Size = new System.Drawing.Size(185, 22);
            this.LogarithmicBaseIEC.Text = "Logarithmic base IEC";
            this.LogarithmicBaseIEC.Click += new System.EventHandler(this.LogarithmicBaseIEC_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(182, 6);
            // 
            // ShowPhaseCurves
            // 
            this.ShowPhaseCurves.Checked = true;
            this.ShowPhaseCurves.CheckOnClick = true;
            this.ShowPhaseCurves.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ShowPhaseCurves.Name = "ShowPhaseCurves";
            this.ShowPhaseCurves.Size = new System.Drawing.Size(185, 22);
            this.ShowPhaseCurves.Text = "Show phase curves";
            this.ShowPhaseCurves.Click += new System.EventHandler(this.ShowPhaseCurves_Click);
            // 
            // splitContainer
            // 
            this.splitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer.IsSplitterFixed = true;
            this.splitContainer.Location = new System.Drawing.Point(600, 0);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.bnDelete);
            this.splitContainer.Panel1.Controls.Add(this.bnAdd);
            this.splitContainer.Panel1.Controls.Add(this.gbSelectedMeasurement);
            this.splitContainer.Panel1.Controls.Add(this.dgvMeasurements);
            this.splitContainer.Panel1MinSize = 400;
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.dgvCursorReadout);
            this.splitContainer.Panel2.Controls.Add(this.dgvCursorReadoutForMeanCurve);
            this.splitContainer.Size = new System.Drawing.Size(200, 500);
            this.splitContainer.SplitterDistance = 400;
            this.splitContainer.TabIndex = 7;
            // 
            // bnDelete
            // 
            this.bnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bnDelete.Location = new System.Drawing.Point(125, 243);
            this.bnDelete.Name = "bnDelete";
            this.bnDelete.Size = new System.Drawing.Size(75, 23);
            this.bnDelete.TabIndex = 6;
            this.bnDelete.Text = "Delete";
            this.bnDelete.UseVisualStyleBackColor = true;
            this.bnDelete.Click += new System.EventHandler(this.bnDelete_Click);
            // 
            // bnAdd
            // 
            this.bnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bnAdd.Location = new System.Drawing.Point(0, 243);
            this.bnAdd.Name = "bnAdd";
            this.bnAdd.Size = new System.Drawing.Size(75, 23);
            this.bnAdd.TabIndex = 5;
            this.bnAdd.Text = "Add...";
            this.bnAdd.UseVisualStyleBackColor = true;
            this.bnAdd.Click += new System.EventHandler(this.bnAdd_Click);
            // 
            // gbSelectedMeasurement
            // 
            this.gbSelectedMeasurement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.gbSelectedMeasurement.Controls.Add(this.tbComment);
            this.gbSelectedMeasurement.Controls.Add(this.tbUser);
            this.gbSelectedMeasurement.Controls.Add(this.tbSerialNumber);
            this.gbSelectedMeasurement.Controls.Add(this.tbDate);
            this.gbSelectedMeasurement.Controls.Add(this.lblComment);
            this.gbSelectedMeasurement.Controls.Add(this.lblUser);
            this.gbSelectedMeasurement.Controls.Add(this.lblDate);
            this.gbSelectedMeasurement.Controls.Add(this.lblSerialNumber);
            this.gbSelectedMeasurement.Location = new System.Drawing.Point(0, 272);
            this.gbSelectedMeasurement.Name = "gbSelectedMeasurement";
            this.gbSelectedMeasurement.Size = new System.Drawing.Size(200, 125);
            this.gbSelectedMeasurement.TabIndex = 7;
            this.gbSelectedMeasurement.TabStop = false;
            this.gbSelectedMeasurement.Text = "Selected measurement";
            // 
            // tbComment
            // 
            this.tbComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbComment.Location = new System.Drawing.Point(64, 98);
            this.tbComment.Name = "tbComment";
            this.tbComment.ReadOnly = true;
            this.tbComment.Size = new System.Drawing.Size(130, 20);
            this.tbComment.TabIndex = 3;
            // 
            // tbUser
            // 
            this.tbUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbUser.Location = new System.Drawing.Point(64, 71);
            this.tbUser.Name = "tbUser";
            this.tbUser.ReadOnly = true;
            this.tbUser.Size = new System.Drawing.Size(130, 20);
            this.tbUser.TabIndex = 2;
            // 
            // tbSerialNumber
            // 
            this.tbSerialNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSerialNumber.Location = new System.Drawing.Point(64, 44);
            this.tbSerialNumber.Name = "tbSerialNumber";
            this.tbSerialNumber.ReadOnly = true;
            this.tbSerialNumber.Size = new System.Drawing.Size(130, 20);
            this.tbSerialNumber.TabIndex = 1;
            // 
            // tbDate
            // 
            this.tbDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbDate.Location = new System.Drawing.Point(64, 17);
            this.tbDate.Name = "tbDate";
            this.tbDate.ReadOnly = true;
            this.tbDate.Size = new System.Drawing.Size(130, 20);
            this.tbDate.TabIndex = 0;
            // 
            // lblComment
            // 
            this.lblComment.AutoSize = true;
            this.lblComment.Location = new System.Drawing.Point(7, 101);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(51, 13);
            this.lblComment.TabIndex = 7;
            this.lblComment.Text = "Comment";
            // 
            // lblUser
            // 
            this.lblUser.AutoSize = true;
            this.lblUser.Location = new System.Drawing.Point(29, 74);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(29, 13);
            this.lblUser.TabIndex = 6;
            this.lblUser.Text = "User";
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new System.Drawing.Point(28, 20);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(30, 13);
            this.lblDate.TabIndex = 4;
            this.lblDate.Text = "Date";
            // 
            // lblSerialNumber
            // 
            this.lblSerialNumber.AutoSize = true;
            this.lblSerialNumber.Location = new System.Drawing.Point(15, 47);
            this.lblSerialNumber.Name = "lblSerialNumber";
            this.lblSerialNumber.Size = new System.Drawing.Size(43, 13);
            this.lblSerialNumber.TabIndex = 5;
            this.lblSerialNumber.Text = "Serial #";
            // 
            // dgvMeasurements
            // 
            this.dgvMeasurements.AllowUserToAddRows = false;
            this.dgvMeasurements.AllowUserToDeleteRows = false;
            this.dgvMeasurements.AllowUserToResizeColumns = false;
            this.dgvMeasurements.AllowUserToResizeRows = false;
            this.dgvMeasurements.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvMeasurements.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvMeasurements.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvMeasurements.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMeasurements.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.UseInModel,
            this.MeasurementNumber,
            this.Distance,
            this.SerialNumber});
            dgvCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dgvCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dgvCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dgvCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dgvCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dgvCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dgvCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvMeasurements.DefaultCellStyle = dgvCellStyle1;
            this.dgvMeasurements.Location = new System.Drawing.Point(0, 0);
            this.dgvMeasurements.Name = "dgvMeasurements";
            this.dgvMeasurements.RowHeadersVisible = false;
            this.dgvMeasurements.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMeasurements.Size = new System.Drawing.Size(200, 237);
            this.dgvMeasurements.TabIndex = 4;
            this.dgvMeasurements.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMeasurements_CellValueChanged);
            this.dgvMeasurements.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvMeasurements_CellBeginEdit);
            this.dgvMeasurements.EnabledChanged += new System.EventHandler(this.dgvMeasurements_EnabledChanged);
            this.dgvMeasurements.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvMeasurements_CurrentCellDirtyStateChanged);
            this.dgvMeasurements.SelectionChanged += new System.EventHandler(this.dgvMeasurements_SelectionChanged);
            // 
            // UseInModel
            // 
            this.UseInModel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.UseInModel.Frozen = true;
            this.UseInModel.HeaderText = "";
            this.UseInModel.Name = "UseInModel";
            this.UseInModel.Width = 5;
            // 
            // MeasurementNumber
            // 
            this.MeasurementNumber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.MeasurementNumber.Frozen = true;
            this.MeasurementNumber.HeaderText = "#";
            this.MeasurementNumber.Name = "MeasurementNumber";
            this.MeasurementNumber.ReadOnly = true;
            this.MeasurementNumber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.MeasurementNumber.Width = 20;
            // 
            // Distance
            // 
            this.Distance.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Distance.HeaderText = "Dist.";
            this.Distance.Name = "Distance";
            this.Distance.ReadOnly = true;
            this.Distance.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Distance.Width = 34;
            // 
            // SerialNumber
            // 
            this.SerialNumber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.SerialNumber.HeaderText = "Serial number";
            this.SerialNumber.Name = "SerialNumber";
            this.SerialNumber.ReadOnly = true;
            this.SerialNumber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dgvCursorReadout
            // 
            this.dgvCursorReadout.AllowUserToAddRows = false;
            this.dgvCursorReadout.AllowUserToDeleteRows = false;
            this.dgvCursorReadout.AllowUserToResizeColumns = false;
            this.dgvCursorReadout.AllowUserToResizeRows = false;
            this.dgvCursorReadout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvCursorReadout.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvCursorReadout.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvCursorReadout.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCursorReadout.ColumnHeadersVisible = false;
            this.dgvCursorReadout.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Curve,
            this.Impedance});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCursorReadout.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvCursorReadout.Location = new System.Drawing.Point(0, 45);
            this.dgvCursorReadout.MultiSelect = false;
            this.dgvCursorReadout.Name = "dgvCursorReadout";
            this.dgvCursorReadout.ReadOnly = true;
            this.dgvCursorReadout.RowHeadersVisible = false;
            this.dgvCursorReadout.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCursorReadout.Size = new System.Drawing.Size(200, 51);
            this.dgvCursorReadout.TabIndex = 7;
            // 
            // Curve
            // 
            this.Curve.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Curve.HeaderText = "Curve";
            this.Curve.Name = "Curve";
            this.Curve.ReadOnly = true;
            this.Curve.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.Curve.Width = 45;
            // 
            // Impedance
            // 
            this.Impedance.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Impedance.HeaderText = "Impedance @ Cursor";
            this.Impedance.Name = "Impedance";
            this.Impedance.ReadOnly = true;
            this.Impedance.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dgvCursorReadoutForMeanCurve
            // 
            this.dgvCursorReadoutForMeanCurve.AllowUserToAddRows = false;
            this.dgvCursorReadoutForMeanCurve.AllowUserToDeleteRows = false;
            this.dgvCursorReadoutForMeanCurve.AllowUserToResizeColumns = false;
            this.dgvCursorReadoutForMeanCurve.AllowUserToResizeRows = false;
            this.dgvCursorReadoutForMeanCurve.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvCursorReadoutForMeanCurve.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvCursorReadoutForMeanCurve.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCursorReadoutForMeanCurve.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.MeanCurve,
            this.MeanImpedance});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCursorReadoutForMeanCurve.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvCursorReadoutForMeanCurve.Location = new System.Drawing.Point(0, 3);
            this.dgvCursorReadoutForMeanCurve.MultiSelect = false;
            this.dgvCursorReadoutForMeanCurve.Name = "dgvCursorReadoutForMeanCurve";
            this.dgvCursorReadoutForMeanCurve.ReadOnly = true;
            this.dgvCursorReadoutForMeanCurve.RowHeadersVisible = false;
            this.dgvCursorReadoutForMeanCurve.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCursorReadoutForMeanCurve.Size = new System.Drawing.Size(200, 44);
            this.dgvCursorReadoutForMeanCurve.TabIndex = 6;
            this.dgvCursorReadoutForMeanCurve.TabStop = false;
            // 
            // MeanCurve
            // 
            this.MeanCurve.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.MeanCurve.HeaderText = "Curve";
            this.MeanCurve.Name = "MeanCurve";
            this.MeanCurve.ReadOnly = true;
            this.MeanCurve.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.MeanCurve.Width = 45;
            // 
            // MeanImpedance
            // 
            this.MeanImpedance.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.MeanImpedance.HeaderText = "Impedance @ Cursor";
            this.MeanImpedance.Name = "MeanImpedance";
            this.MeanImpedance.ReadOnly = true;
            this.MeanImpedance.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ImpedanceMeasurementsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chart);
            this.Controls.Add(this.splitContainer);
            this.DoubleBuffered = true;
            this.Name = "ImpedanceMeasurementsControl";
            this.Size = new System.Drawing.Size(800, 500);
            ((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
            this.chartContextMenuStrip.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.gbSelectedMeasurement.ResumeLayout(false);
            this.gbSelectedMeasurement.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMeasurements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCursorReadout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCursorReadoutForMeanCurve)).EndInit();
            this.ResumeLayout(false);
        }
        private System.Windows.Forms.ContextMenuStrip chartContextMenuStrip;
        /// <summary>
        /// The base-10 item starts checked, matching the drawLog10 call in the constructor.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem LogarithmicBase10;
        private System.Windows.Forms.ToolStripMenuItem ZoomOut;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem LogarithmicBaseIEC;
        /// <summary>
        /// The upper panel holds the list, buttons and details; the lower panel holds the cursor
        /// readout and is collapsed when there is nothing to read out.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.Button bnDelete;
        private System.Windows.Forms.Button bnAdd;
        private System.Windows.Forms.GroupBox gbSelectedMeasurement;
        private System.Windows.Forms.TextBox tbComment;
        private System.Windows.Forms.TextBox tbUser;
        private System.Windows.Forms.TextBox tbSerialNumber;
        private System.Windows.Forms.TextBox tbDate;
        private System.Windows.Forms.Label lblComment;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblSerialNumber;
        /// <summary>
        /// Each row's Tag holds its CImpedanceMeasure, and the selected rows decide which curves
        /// are colored and read out.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvMeasurements;
        private System.Windows.Forms.DataGridViewCheckBoxColumn UseInModel;
        private System.Windows.Forms.DataGridViewTextBoxColumn MeasurementNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn Distance;
        private System.Windows.Forms.DataGridViewTextBoxColumn SerialNumber;
        /// <summary>
        /// One row per selected measurement at the cursor bin, sorted by its Curve column.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvCursorReadout;
        private System.Windows.Forms.DataGridViewTextBoxColumn Curve;
        private System.Windows.Forms.DataGridViewTextBoxColumn Impedance;
        /// <summary>
        /// Holds the single reference row for the mean curve, with its header set to the cursor
        /// frequency.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvCursorReadoutForMeanCurve;
        private System.Windows.Forms.DataGridViewTextBoxColumn MeanCurve;
        private System.Windows.Forms.DataGridViewTextBoxColumn MeanImpedance;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        /// <summary>
        /// Its Checked state sets whether phase series are enabled when updateChart builds them.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem ShowPhaseCurves;
        
        /// <summary>
        /// Name of the chart area.
        /// </summary>
        private const string C_CHART_AREA_NAME = "ChartArea1";
        
        /// <summary>
        /// The band whose measurements are shown.
        /// </summary>
        private CBand m_band;

        /// <summary>
        /// Owns the context menu strip and releases it in Dispose.
        /// </summary>
        System.ComponentModel.IContainer components;
        /// <summary>
        /// The single chart; after initializeChart, every method reads its one area through
        /// C_CHART_AREA_NAME.
        /// </summary>
        private Dundas.Charting.WinControl.Chart chart;
	}
}
