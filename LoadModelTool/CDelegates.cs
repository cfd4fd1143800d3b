/*
 * Declares delegate signatures for measurement progress reports and for completion notices that
 * carry a sender.
 */
namespace LoadModelTool
{
    public delegate void ProgressChangedEventHandler(SequencedImpedanceMeasurementProgressChangedEventArgs eventArgs);
    public delegate void SequencedImpedanceMeasurementCompletedEventHandler(
        object sender, SequencedImpedanceMeasurementCompletedEventArgs eventArgs);
}
