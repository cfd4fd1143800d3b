/*
 * Holds four unsigned indexes for a band's usable range: countStart and countStop are sample bins,
 * featureStart and featureStop are feature window indexes.
 */
namespace LoadModelTool
{
    public class CRollOffAttribute
    {
        private uint m_unCountStart;
        private uint m_unCountStop;
        private uint m_unFeatureStart;
        private uint m_unFeatureStop;

        public CRollOffAttribute()
        {
            // All zeros is also what calculateRollOffAttributes returns when it finds no usable
            // range.
            this.m_unCountStart = 0;
            this.m_unCountStop = 0;
            this.m_unFeatureStart = 0;
            this.m_unFeatureStop = 0;
        }

        public virtual uint countStart
        {
            get { return this.m_unCountStart; }
            set { this.m_unCountStart = value; }
        }

        public virtual uint countStop
        {
            get { return this.m_unCountStop; }
            set { this.m_unCountStop = value; }
        }

        public virtual uint featureStart
        {
            get { return this.m_unFeatureStart; }
            set { this.m_unFeatureStart = value; }
        }

        public virtual uint featureStop
        {
            get { return this.m_unFeatureStop; }
            set { this.m_unFeatureStop = value; }
        }

    }
}
