/*
 * Keeps the path of the open model file and passes menu actions on to the logic facade. load reads
 * a model and only then records its path and makes it the current model. save needs that path and
 * writes a preset file beside it before the model itself. storeCableSettings edits, adds and then
 * deletes cables of the current model, moving bands and routed channels off deleted cables.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Collections.Generic;
using LoadModelTool.Resources;

namespace LoadModelTool.GUI
{
	/// <summary>
	/// Summary description for CMenuController.
	/// </summary>
	public class CMenuController
	{
        //--------------------------
        // attributes
        //--------------------------
        private string m_strModelFileName = null;

        /// <summary>
        /// Requires a filename set earlier by load or modelFileName; otherwise it throws before
        /// anything is written.
        /// </summary>
        public void save( CModel theModel )
		{
			// redirect
            if (this.m_strModelFileName == null)
                throw new CControllerException(eCONTROLLER_ERROR.E_MODEL_FILENAME_MISSING);

            // Preset model filename.
            string[] strSplitModelFileName = this.m_strModelFileName.Split(new string[] { "." + Strings.SpeakerModelFileExtension }, StringSplitOptions.RemoveEmptyEntries);
            // The first piece before the dot and model extension gets the preset extension, so
            // "dir/amp.X" with model extension X gives "dir/amp." plus the preset extension.
            string strPresetModelFileName = strSplitModelFileName[0] + "." + Strings.SpeakerPresetFileExtension;

            // Create preset file.
            CLogicFacade.instance.serializationFacade.createPresetFile(strPresetModelFileName, theModel);

            // Save model to file.
            CLogicFacade.instance.serializationFacade.saveModelToFile(this.m_strModelFileName, theModel);

            // Check legal of some attributes, if not legal then show warning.
            if (!CLogicFacade.instance.bandVerificationFacade.checkRollOffAttributesLegal(theModel))
            {
                // The warning comes after both files are written, so an illegal roll-off setting
                // does not stop the save.
                MessageBox.Show(Strings.SampleGreaterThan40OhmWarning, Strings.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

		public void load( string strModelFileName )
		{
			// redirect
            CModel theModel = CLogicFacade.instance.serializationFacade.loadModelFromFile(strModelFileName);
            // Filename and model are replaced only after loading returns, so a failing load keeps
            // the previous ones.
            m_strModelFileName = strModelFileName;
            CLogicFacade.instance.model = theModel;
        }

        public string modelFileName
        {
            get
            {
                return m_strModelFileName;
            }
            set
            {
                m_strModelFileName = value;
            }
        }

        public void storeCableSettings(IDictionary<CCable, CCable> iCableToModifiedCableDataDictionary, IList<CCable> ilAddedCables, IList<CCable> ilDeletedCables)
        {
            CModel model = CLogicFacade.instance.model;

            // Modify cables.
            foreach (CCable oldCable in model.cables)
            {
                CCable newCable;

                // Matched cables are updated in place, so bands and connections that reference
                // them stay valid.
                if (iCableToModifiedCableDataDictionary.TryGetValue(oldCable, out newCable))
                {
                    oldCable.set(newCable.length, newCable.area, newCable.resistivity, newCable.resistance, newCable.contactResistance);
                    oldCable.name = newCable.name;
                }
            }

            // Add cables.
            foreach (CCable newCable in ilAddedCables)
            {
                model.cables.Add(newCable);
            }

            // Delete cables.
            foreach (CCable deletedCable in ilDeletedCables)
            {
                // Delete cable.
                model.cables.Remove(deletedCable);

                // Cable used with band.
                foreach (CBand band in model.bands)
                {
                    if (band.cable == deletedCable)
                    {
                        // Falls back to the first remaining cable, so at least one cable must be
                        // left or the indexing throws.
                        band.cable = model.cables[0];
                    }
                }

                // Cable used with routed channels.
                foreach (CConnection connection in CLogicFacade.instance.cableBandFacade.getRoutedChannels())
                {
                    if (connection.cable == deletedCable)
                    {
                        model.connector.connect(connection.channel, model.cables[0], connection.band);
                    }
                }
            }
        }
    }
}
