/*
 * Collects either float or integer values for one block with a fixed start address. Both add
 * overloads accept values regardless of the type chosen at construction. Only the list that
 * matches that type is counted, and each list has its own index.
 */
using System;
using System.Collections.Generic;

namespace LoadModelTool
{
    public class CMemoryData
    {
        private IList<double> m_floatData;
        private IList<UInt32> m_integerData;
        private UInt32 m_unStartAddress;
        private eMEMORY_DATA_TYPE m_eMemoryDataType;

        public CMemoryData(eMEMORY_DATA_TYPE eMemoryDataType, UInt32 unStartAddress)
        {
            this.m_eMemoryDataType = eMemoryDataType;
            this.m_floatData = new List<double>();
            this.m_integerData = new List<UInt32>();
            this.m_unStartAddress = unStartAddress;
        }

        public virtual void add(double fData)
        {
            this.m_floatData.Add(fData);
        }

        public virtual void add(UInt32 unData)
        {
            this.m_integerData.Add(unData);
        }

        public virtual int count
        {
            get
            {
                int iResult = 0;

                // Values added to the other list are not counted, and a type other than float or
                // integer gives 0.
                switch (this.m_eMemoryDataType)
                {
                    case eMEMORY_DATA_TYPE.E_FLOAT:
                        iResult = this.m_floatData.Count;
                        break;
                    case eMEMORY_DATA_TYPE.E_INTEGER:
                        iResult = this.m_integerData.Count;
                        break;
                }

                return iResult;
            }
        }

        /// <summary>
        /// The index must be below the float list's size, or the list indexer throws.
        /// </summary>
        public virtual double getFloatValue(int index)
        {
            return this.m_floatData[index];
        }

        public virtual UInt32 getIntegerValue(int index)
        {
            return this.m_integerData[index];
        }

        public virtual eMEMORY_DATA_TYPE dataType
        {
            get { return this.m_eMemoryDataType; }
        }

        public virtual UInt32 startAddress
        {
            get { return this.m_unStartAddress; }
        }

    }
}
