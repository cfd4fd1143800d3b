/*
 * Imports bands and their impedance measurements from another model file into the current model.
 * Bands are added one at a time, each reusing an existing cable with the same hash string.
 * notifyImportCompleted must run at the end, so that every band's mean measurement is recalculated
 * and subscribers are told of the new model.
 */
using System;

namespace LoadModelTool.GUI
{
    public class CImportFromFileController
    {

        public virtual CModel getModel()
        {
            return CLogicFacade.instance.model;
        }

        public virtual CModel getModelToImportFrom(String strModelFile)
        {
            return CLogicFacade.instance.serializationFacade.loadModelFromFile(strModelFile);
        }

        public virtual void importBand(CBand band)
        {
            bool bCableExists = false;
            foreach (CCable cable in CLogicFacade.instance.model.cables)
            {
                if (cable.getHashString().CompareTo(band.cable.getHashString()) == 0)
                {
                    bCableExists = true;
                    // The band is pointed at the model's existing cable object, so the model keeps
                    // one cable per hash string.
                    band.cable = cable;
                    break;
                }
            }
            if (!bCableExists)
            {
                CLogicFacade.instance.model.cables.Add(band.cable);
            }
            CLogicFacade.instance.model.addBand(band);
        }

        public virtual void importImpedanceMeasurement(CImpedanceMeasure measurement, CBand band)
        {
            band.impedanceMeasurements.Add(measurement);
        }

        public virtual void notifyImportCompleted()
        {
            foreach(CBand band in CLogicFacade.instance.model.bands)
            {
                band.calculateMeanMeasurement();
            }
            CLogicFacade.instance.modelPublisher.notifyNewModel();
        }

    }
}
