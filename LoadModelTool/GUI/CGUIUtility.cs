/*
 * Turns per-band measurement state into tab page icons, tooltips and workflow button icons, and
 * includes a fix-up for grid combo cells. The four button icon methods form a chain:
 * identification, thermal model settings, thermal model and thermal model analysis. Each later
 * method first calls the one before it and only counts bands once that result passes its gate.
 * Each method reads the bands from CLogicFacade.instance.model at call time, so results follow the
 * current model without any cached state. The tab page helpers take the active measurement count
 * as input, which calculateNrOfActiveImpedanceMeasurements supplies for a single band.
 */
using LoadModelTool.Utility;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LoadModelTool.GUI
{
    public class CGUIUtility
    {
        /// <summary>
        /// Thresholds: 10 or more active measurements gives image 2, 3 to 9 gives image 1, fewer
        /// gives image 0.
        /// </summary>
        public static void setImpedanceTabPageIcon(TabPage tabpage,int nNrOfActiveMeasurements, ToolTip tooltip)
        {
          
           
            // The resource texts are read on every call and then compared against the tooltip's
            // current text.
            string sHelpTextEnoughMeasurementsForAnExcellentModel = global::LoadModelTool.Resources.Strings.EnoughMeasurementsForAnExcellentModel;
            string sHelpTextEnoughMeasurementsToDoAModel = global::LoadModelTool.Resources.Strings.EnoughMeasurementsToDoAModel;
            string sHelpTextNotEnoughMeasurements = global::LoadModelTool.Resources.Strings.NotEnoughMeasurements;

            if (nNrOfActiveMeasurements >= 10)
            {
                tabpage.ImageIndex = 2;
                if (tooltip != null)
                {
                   
                    // The icon and balloon style are set in every branch, even when the text is
                    // already current and SetToolTip is skipped.
                    tooltip.ToolTipIcon = ToolTipIcon.Info;
                    tooltip.IsBalloon = true;
                    // Resetting the same text would redraw the tooltip, so it is only set when the
                    // text differs.
                    if (tooltip.GetToolTip(tabpage).CompareTo(sHelpTextEnoughMeasurementsForAnExcellentModel) != 0 )
                    {
                        tooltip.SetToolTip(tabpage, sHelpTextEnoughMeasurementsForAnExcellentModel);

                    } 
                    
                }

            }
            else if (nNrOfActiveMeasurements >= 3)
            {
                tabpage.ImageIndex = 1;
                if (tooltip != null)
                {
                   
                    tooltip.ToolTipIcon = ToolTipIcon.Info;
                    tooltip.IsBalloon = true;
                     // Same guard as the excellent-model branch. GetToolTip returns an empty
                     // string for a control that has no tooltip yet, so the first call always sets
                     // the text.
                     if(tooltip.GetToolTip(tabpage).CompareTo(sHelpTextEnoughMeasurementsToDoAModel) != 0 ) 
                     {
                         tooltip.SetToolTip(tabpage, sHelpTextEnoughMeasurementsToDoAModel);
                     }
                    
                }
            }
            else
            {
                // Fewer than 3 active measurements, including 0, falls here.
                tabpage.ImageIndex = 0;
                if (tooltip != null)
                {
                 
                    tooltip.ToolTipIcon = ToolTipIcon.Info;
                    tooltip.IsBalloon = true;
                    if (tooltip.GetToolTip(tabpage).CompareTo(sHelpTextNotEnoughMeasurements) != 0 ) //In order not to flicker...
                    {
                        tooltip.SetToolTip(tabpage, sHelpTextNotEnoughMeasurements);
                    }
                }
            }
        }

        /// <summary>
        /// Counts the measurements flagged useInModel. For example, 5 measurements with 3 flagged
        /// gives 3, which setImpedanceTabPageIcon maps to image 1.
        /// </summary>
        public static int calculateNrOfActiveImpedanceMeasurements(CBand band)
        {
            int nNrOfActiveMeasurements = 0;
            for (int k = 0; k < band.impedanceMeasurements.Count; k++)
            {
                if (band.impedanceMeasurements[k].useInModel)
                {
                    nNrOfActiveMeasurements++;
                }
            }
            return nNrOfActiveMeasurements;
        }

        /// <summary>
        /// This method only ever uses image 2 or image 0, never image 1.
        /// </summary>
        public static void setTemperatureSettingsTabPageIcon(TabPage tabPage, bool bBinsExist)
        {
            if (bBinsExist)
            {
                tabPage.ImageIndex = 2;
            }
            else
            {
                tabPage.ImageIndex = 0;
            }

        }

        /// <summary>
        /// Every band must meet a level for that icon to apply, so the weakest band decides. The
        /// count test against 0 always holds. With no bands, all flags stay true and the result is
        /// E_OK.
        /// </summary>
        public static eMEASURE_ICON getIdentificationModelButtonIcon()
        {
            eMEASURE_ICON eIcon = eMEASURE_ICON.E_DISABLED;

            System.Collections.Generic.IEnumerator<CBand> bandEnumerator = CLogicFacade.instance.model.getBandEnumerator();
            // The count is reset for each band, so each flag judges each band on its own.
            int nNrOfActiveMeasurements = 0;
            bool bEnoughMeas = true;
            bool bSomeMeasurements = true;
            bool bAnyMeasurements = true;
            while (bandEnumerator.MoveNext())
            {
                // Count number of active measurements
                nNrOfActiveMeasurements = 0;
                for (int k = 0; k < bandEnumerator.Current.impedanceMeasurements.Count; k++)
                {
                    if (bandEnumerator.Current.impedanceMeasurements[k].useInModel)
                    {
                        nNrOfActiveMeasurements++;
                    }
                }

                // For example, bands with 12 and 4 active measurements clear bEnoughMeas but keep
                // bSomeMeasurements, giving E_WARNING.
                bEnoughMeas &= (nNrOfActiveMeasurements >= 10);
                bSomeMeasurements &= (nNrOfActiveMeasurements >= 3);
                bAnyMeasurements &= (nNrOfActiveMeasurements >= 0);
            }

            if (bEnoughMeas)
            {
                eIcon = eMEASURE_ICON.E_OK;
            }
            else if (bSomeMeasurements)
            {
                eIcon = eMEASURE_ICON.E_WARNING;
            }
            else if (bAnyMeasurements)
            {
                eIcon = eMEASURE_ICON.E_NOT_ENOUGH_MEASUREMENTS;
            }

            return eIcon;
        }
        /// <summary>
        /// Only evaluated once identification shows at least E_WARNING. E_OK needs non-empty bins
        /// in every band, E_WARNING in some, and otherwise E_NOT_ENOUGH_MEASUREMENTS.
        /// </summary>
        public static eMEASURE_ICON getThermalModelSettingsButtonIcon()
        {
            eMEASURE_ICON eIcon = eMEASURE_ICON.E_DISABLED;

            eMEASURE_ICON eIdentificationButtonIcon = CGUIUtility.getIdentificationModelButtonIcon();

            // The enumerator is fetched before the gate, but it is only walked when identification
            // is at E_WARNING or E_OK.
            System.Collections.Generic.IEnumerator<CBand> bandEnumerator = CLogicFacade.instance.model.getBandEnumerator();
            if ((eIdentificationButtonIcon != eMEASURE_ICON.E_DISABLED) &&
                (eIdentificationButtonIcon != eMEASURE_ICON.E_NOT_ENOUGH_MEASUREMENTS))
            {
                int binsExist = 0;
                // This counter goes up once for every band visited.
                int totalNrOfBinds = 0;
                while (bandEnumerator.MoveNext())
                {
                    totalNrOfBinds++;
                    // A null bins array and an empty one both leave the band uncounted.
                    if (bandEnumerator.Current.bins != null)
                    {
                        if (bandEnumerator.Current.bins.Length != 0)
                        {
                            binsExist++;
                        }
                    }
                }

                // For example, 3 bands with 2 holding bins gives E_WARNING. With no bands, both
                // counters are 0 and the result is E_OK.
                if (binsExist == totalNrOfBinds)
                {
                    eIcon = eMEASURE_ICON.E_OK;
                }
                else if (binsExist > 0)
                {
                    eIcon = eMEASURE_ICON.E_WARNING;
                }
                else if (binsExist == 0)
                {
                    eIcon = eMEASURE_ICON.E_NOT_ENOUGH_MEASUREMENTS;
                }
            }

            return eIcon;
        }

        /// <summary>
        /// Needs the settings icon at E_OK. A band counts as finished only when both its C3 and R3
        /// temperature calculations are set.
        /// </summary>
        public static eMEASURE_ICON getThermalModelButtonIcon()
        {
            eMEASURE_ICON eIcon = eMEASURE_ICON.E_DISABLED;

            eMEASURE_ICON eThermalmodelSettingsIcon = CGUIUtility.getThermalModelSettingsButtonIcon();

            System.Collections.Generic.IEnumerator<CBand> bandEnumerator = CLogicFacade.instance.model.getBandEnumerator();
            if (eThermalmodelSettingsIcon == eMEASURE_ICON.E_OK)
            {
                int ThermalCalculationsFinished = 0;
                int totalNrOfBinds = 0;
                while (bandEnumerator.MoveNext())
                {
                    totalNrOfBinds++;
                    // A band with no selected temperature measurement counts as unfinished.
                    if (bandEnumerator.Current.selectedTemperatureMeasurement != null)
                    {
                        if (bandEnumerator.Current.selectedTemperatureMeasurement.temperatureCalculation_C3 != null && bandEnumerator.Current.selectedTemperatureMeasurement.temperatureCalculation_R3 != null)
                        {
                            ThermalCalculationsFinished++;
                        }
                    }
                }

                // This uses the same grading as the settings icon: all bands give E_OK, some give
                // E_WARNING, none gives E_NOT_ENOUGH_MEASUREMENTS.
                if (ThermalCalculationsFinished == totalNrOfBinds)
                {
                    eIcon = eMEASURE_ICON.E_OK;
                }
                else if (ThermalCalculationsFinished > 0)
                {
                    eIcon = eMEASURE_ICON.E_WARNING;
                }
                else if (ThermalCalculationsFinished == 0)
                {
                    eIcon = eMEASURE_ICON.E_NOT_ENOUGH_MEASUREMENTS;
                }              

            }

            return eIcon;
        }

        /// <summary>
        /// No E_NOT_ENOUGH_MEASUREMENTS case exists here. If no band has impedance measurements for
        /// its selected temperature measurement, the icon stays E_DISABLED.
        /// </summary>
        public static eMEASURE_ICON getThermalModelAnalysisButtonIcon()
        {
            eMEASURE_ICON eIcon = eMEASURE_ICON.E_DISABLED;

            eMEASURE_ICON eThermalModelButtonIcon = CGUIUtility.getThermalModelButtonIcon();

            if (eThermalModelButtonIcon == eMEASURE_ICON.E_OK)
            {
                
                int nofTemperatureValidImpedanceMeasurementsCounter = 0;
                int totalNrBands = 0;
                // This step walks model.bands directly instead of the band enumerator used by the
                // other icon methods.
                foreach (var band in CLogicFacade.instance.model.bands)
                {
                    totalNrBands++;
                    // A band counts only when it has a selected temperature measurement and at
                    // least one impedance measurement is tied to it.
                    if ((band.selectedTemperatureMeasurement != null && band.getImpedanceMeasurements(band.selectedTemperatureMeasurement).Count > 0))
                    {
                        nofTemperatureValidImpedanceMeasurementsCounter++;
                    }
                }



                // For example, 4 bands with 2 valid gives E_WARNING, and 0 valid leaves
                // E_DISABLED.
                if (nofTemperatureValidImpedanceMeasurementsCounter == totalNrBands)
                {
                    eIcon = eMEASURE_ICON.E_OK;
                }
                else if (nofTemperatureValidImpedanceMeasurementsCounter > 0)
                {
                    eIcon = eMEASURE_ICON.E_WARNING;
                }
                
            }

            return eIcon;
        }

        /// <summary>
        /// Mono stores the shown text of a grid combo choice instead of its ValueMember value. If
        /// it did so for the changed cell, the value chosen in the editing combo is put back in its
        /// place (which raises CellValueChanged again) and true is returned.
        /// </summary>
        public static bool restoreComboCellValue(DataGridView grid, DataGridViewCellEventArgs e)
        {
            DataGridViewComboBoxEditingControl comboBox = grid.EditingControl as DataGridViewComboBoxEditingControl;
            // A negative row index, such as the header row, is skipped. The grid must be in edit
            // mode with a combo editor that has a selection, and the cell must currently hold a
            // string.
            if (e.RowIndex >= 0 && comboBox != null && comboBox.SelectedValue != null
                && grid.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn
                && grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value is string)
            {
                // The caller can use the true result to ignore the CellValueChanged event that
                // this assignment raises again.
                grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = comboBox.SelectedValue;
                return true;
            }
            return false;
        }
    }
}
