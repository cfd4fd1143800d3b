/*
 * Wraps an eAPPLICATION_SETTINGS_EXCEPTION value as an exception so a catcher reads the reason
 * from cause; no message is passed to the base Exception.
 */
using System;

namespace LoadModelTool
{
    public class CApplicationSettingsException : Exception
    {
        private eAPPLICATION_SETTINGS_EXCEPTION m_eApplicationSettingsException;

        public CApplicationSettingsException(eAPPLICATION_SETTINGS_EXCEPTION eApplicationSettingsException)
        {
            this.m_eApplicationSettingsException = eApplicationSettingsException;
        }

        public virtual eAPPLICATION_SETTINGS_EXCEPTION cause
        {
            get { return m_eApplicationSettingsException; }
        }
    }
}
