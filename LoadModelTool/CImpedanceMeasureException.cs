/*
 * Carries a cause value and the list of bands it concerns. Both are stored as given and only read
 * back, and no message is passed to the base Exception.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace LoadModelTool
{
    public class CImpedanceMeasureException : Exception
    {
        private IList<CBand> m_ilBand;
        private eIMPEDANCE_MEASURE_EXCEPTION_CAUSE m_eImpedanceMeasureExceptionCause;

        public CImpedanceMeasureException(IList<CBand> ilBand, eIMPEDANCE_MEASURE_EXCEPTION_CAUSE eImpedanceMeasureExceptionCause)
        {
            this.m_ilBand = ilBand;
            this.m_eImpedanceMeasureExceptionCause = eImpedanceMeasureExceptionCause;
        }

        public IList<CBand> bandlist
        {
            get { return this.m_ilBand; }
        }

        public eIMPEDANCE_MEASURE_EXCEPTION_CAUSE impedanceMeasureExceptionCause
        {
            get { return this.m_eImpedanceMeasureExceptionCause; }
        }

    }
}
