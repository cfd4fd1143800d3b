/*
 * Raises model-change events. Each notify method raises its event with this publisher as sender,
 * after a null check, so notifying with no subscribers does nothing. All events except
 * referenceCurveChanged send an empty EventArgs; referenceCurveChanged passes the affected band
 * wrapped in CModelPublisherEventArgs. Handlers run synchronously on the notifying thread, in the
 * order they subscribed.
 */
using System;

namespace LoadModelTool
{
	public class CModelPublisher
	{
        public void notifyBandAdded()
        {
            if (bandAdded != null)
            {
                bandAdded(this, new EventArgs());
            }
        }

        public void notifyImpedanceMeasurementAdded()
        {
            if (impedanceMeasurementAdded != null)
            {
                impedanceMeasurementAdded(this, new EventArgs());
            }
        }

        public void notifyNewModel()
        {
            if (newModel != null)
            {
                newModel(this, new EventArgs());
            }
        }

        public void notifyTemperatureMeasurementAdded()
        {
            if (temperatureMeasurementAdded != null)
            {
                temperatureMeasurementAdded(this, new EventArgs());
            }
        }

        /// <summary>
        /// The only notification that carries data: the band passed in, unchanged, which may be
        /// null if the caller passes null.
        /// </summary>
        public void notifyReferenceCurveChanged(CBand band)
        {
            if (referenceCurveChanged != null)
            {
                referenceCurveChanged(this, new CModelPublisherEventArgs<CBand>(band));
            }
        }

        public void notifySelectedBinsChanged()
        {
            if (selectedBinsChanged != null)
            {
                selectedBinsChanged(this, new EventArgs());
            }
        }

        public void notifyUnitChanged()
        {
            if (unitChanged != null)
            {
                unitChanged(this, new EventArgs());
            }
        }


        /// <summary>
        /// The notify methods read these field-like events inside the class to test them and invoke
        /// the current delegate list.
        /// </summary>
        public event EventHandler<EventArgs> bandAdded;
        public event EventHandler<EventArgs> impedanceMeasurementAdded;
        public event EventHandler<EventArgs> newModel;
        public event EventHandler<EventArgs> temperatureMeasurementAdded;
        public event EventHandler<CModelPublisherEventArgs<CBand>> referenceCurveChanged;
        public event EventHandler<EventArgs> selectedBinsChanged;
        public event EventHandler<EventArgs> unitChanged;
	}
}
