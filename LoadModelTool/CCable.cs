/*
 * Holds one cable's length, area, resistivity, total resistance and contact resistance, and keeps
 * them consistent through set. set derives whichever one of the first four is missing from the
 * other three, using resistance = 4·contact + 2·length·resistivity/(area/1e6). The material is
 * then found by matching the resulting resistivity against a static table of copper resistivities.
 * Apart from the name, values change only through set (which both argument constructors call) and
 * through deserialization. CBand and CConnection write this cable's snapshot into their own
 * change-detection streams.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LoadModelTool {
    /**
    *	Class containing information about a cable.
    */
    [Serializable]
    public class CCable : IHashable {
        /// <summary>
        /// Tolerance in ohm. When all four values are given, set accepts the given resistance only
        /// if it is this close to the computed one.
        /// </summary>
        protected const double C_fDELTA = 0.0001;

        /// <summary>
        /// Names the single argument that set must derive. E_NONE means every argument was valid.
        /// </summary>
        protected enum eVALUE_TO_BE_CALCULATED {
            E_LENGTH = 0,
            E_AREA,
            E_RESISTIVITY,
            E_RESISTANCE,
            E_NONE
        };

        // All units are SI unit
        #region member variables
        protected static double C_fMM2_SCALE_FACTOR = 1e6;
        /// <summary>
        /// Not part of any calculation. It is changed only through the name property and is skipped
        /// in the snapshot while null.
        /// </summary>
        private string	     m_strName;
        private double       m_fLength;													// Unit meter
        /// <summary>
        /// Every formula divides this by C_fMM2_SCALE_FACTOR before combining it with the length,
        /// so a stored 2.5 enters the calculation as 2.5e-6.
        /// </summary>
        private double       m_fArea;													// Unit meter square
        private double       m_fResistivity;											// ohm meter
        private double       m_fResistance;											// ohm
        private double       m_fContactResistance;								// ohm
        private eCABLE_MATERIAL m_eMaterial;
        #endregion

        #region static member variables
        private static double C_fMATERIAL_OXYGEN_FREE_COPPER = 1.73e-8;		// ohm meter
        private static double C_fMATERIAL_ORDINARY_COPPER   = 2.02e-8;		// ohm meter
        private static double C_fMATERIAL_TINNED_COPPER     = 1.99e-8;		// ohm meter

        /// <summary>
        /// Built lazily by cableMaterialMap and shared by all instances.
        /// </summary>
        private static IDictionary<eCABLE_MATERIAL, double> m_cableMaterialMap = null;
        /// <summary>
        /// Starting match window for getMaterial. A resistivity farther than this from every table
        /// entry is reported as E_CUSTOM.
        /// </summary>
        private static double C_fMATERIAL_DELTA = 1e-9;
        #endregion
    
        #region constructor


        /// <summary>
        /// Skips set, so no validation runs. All values are zero, the material is E_CUSTOM and the
        /// name stays null.
        /// </summary>
        public CCable() {
            m_fLength = 0.0;
            m_fArea = 0.0;
            m_fResistivity = 0.0;
            m_fResistance = 0.0;
            m_fContactResistance = 0.0; 
            m_eMaterial = eCABLE_MATERIAL.E_CUSTOM;
        }

        /// <summary>
        /// Serializes the whole object, name included, into memory and rewinds the stream so CModel
        /// hashes it from the start.
        /// </summary>
        public string getHashString() {
            System.IO.MemoryStream mem = new System.IO.MemoryStream();
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            bf.Serialize(mem, this);
            mem.Position = 0;
            return CModel.calculateMD5String(mem);        
        }

        /*
        * Constructor that calculates the resistivity.
        * Material is set to eCABLE_MATERIAL_CUSTOM
        */
        public CCable(double fLength, double fArea, double fResistivity, double fResistance, double fContactResistance) {
            set(fLength, fArea, fResistivity, fResistance, fContactResistance);
        }

        /*
        * Constructor that calculates the resistance.
        */
        public CCable(double fLength, double fArea, eCABLE_MATERIAL eMaterial, double fContactResistance) {
            set(fLength, fArea, cableMaterialMap()[eMaterial], -1, fContactResistance);
        }
        #endregion

        #region class functions

        #region properties
        public virtual string name {
            get { return m_strName; }
            set { m_strName = value; }
        }

        public virtual double length {
            get { return m_fLength; }
        }
        
        public virtual double area {
            get { return m_fArea; }
        }

        public virtual double resistivity {
            get { return m_fResistivity; }
        }
        
        public virtual double resistance {
            get { return m_fResistance; }
        }
        
        public virtual double contactResistance {
            get { return m_fContactResistance; }
        }
        
        public virtual eCABLE_MATERIAL material {
            get { return m_eMaterial; }
        }
        #endregion

        /*
        *	Set the cables parameters
        */
        public virtual void set(double fLength, double fArea, double fResistivity, double fResistance, double fContactResistance) {
            int nCount = 0;
            eVALUE_TO_BE_CALCULATED eValueToBeCalculated = eVALUE_TO_BE_CALCULATED.E_NONE;
            // An argument counts as missing when it is zero, negative, NaN or negative infinity.
            // Positive infinity passes as a given value.
            if (fLength <= 0.0 || Double.IsNaN(fLength) || fLength == Double.NegativeInfinity) {
                ++nCount;
                eValueToBeCalculated = eVALUE_TO_BE_CALCULATED.E_LENGTH;
            }
            if (fArea <= 0.0 || Double.IsNaN(fArea) || fArea == Double.NegativeInfinity) {
                ++nCount;
                eValueToBeCalculated = eVALUE_TO_BE_CALCULATED.E_AREA;
            }
            if (fResistivity <= 0.0 || Double.IsNaN(fResistivity) || fResistivity == Double.NegativeInfinity) {
                ++nCount;
                eValueToBeCalculated = eVALUE_TO_BE_CALCULATED.E_RESISTIVITY;
            }
            if (fResistance <= 0.0 || Double.IsNaN(fResistance) || fResistance == Double.NegativeInfinity) {
                ++nCount;
                eValueToBeCalculated = eVALUE_TO_BE_CALCULATED.E_RESISTANCE;
            }
            // Contact resistance may be zero, unlike the other four values. A negative or NaN
            // value is rejected before anything is stored.
            if (fContactResistance < 0.0 || Double.IsNaN(fContactResistance) || fContactResistance == Double.NegativeInfinity) {
                throw new CCableException(eCABLE_EXCEPTION.E_CONTACT_RESISTANCE_ILLEGAL_VALUE, "Cable.set : contact resistance illegal value.");
            }
            // Only one unknown can be solved, so two or more missing values throw and leave the
            // fields unchanged.
            if (nCount > 1) {
                throw new CCableException("Cable.set : two or more arguments are zero or less or NaN.");
            }
            if (nCount == 1) {
                switch (eValueToBeCalculated) {
                    case eVALUE_TO_BE_CALCULATED.E_LENGTH :
                        // Solves the resistance formula for length. Example: resistance 0.1616,
                        // area 2.5, resistivity 2.02e-8 and contact 0 give
                        // 0.1616·2.5e-6/(2·2.02e-8) = 10.
                        m_fLength = (fResistance - 4.0 * fContactResistance) * (fArea / C_fMM2_SCALE_FACTOR) / ( ( 2.0 * fResistivity ) );
                        m_fArea = fArea;
                        m_fResistivity = fResistivity; 
                        m_fResistance = fResistance;
                        break;
                    case eVALUE_TO_BE_CALCULATED.E_AREA :
                        // Solves the same formula for area and multiplies by the scale factor, so
                        // the result is back in the units callers pass.
                        m_fArea = 2.0 * fLength * fResistivity * C_fMM2_SCALE_FACTOR / (fResistance - 4.0 * fContactResistance);	    
                        m_fLength = fLength; 
                        m_fResistivity = fResistivity; 
                        m_fResistance = fResistance;
                        break;
                    case eVALUE_TO_BE_CALCULATED.E_RESISTIVITY :
                        m_fResistivity = calculateResistivity(fLength, fArea, fResistance, fContactResistance);
                        m_fLength = fLength;
                        m_fArea = fArea;
                        m_fResistance = fResistance;
                        break;
                    case eVALUE_TO_BE_CALCULATED.E_RESISTANCE :
                        m_fResistance = calculateResistance(fLength, fArea, fResistivity, fContactResistance);
                        m_fLength = fLength;
                        m_fArea = fArea;
                        m_fResistivity = fResistivity;
                        break;
                    default :
                        throw new CCableException(m_fLength, m_fArea, m_fResistivity, m_fResistance);
                }
            }
            else {
                // All four values were given, so resistance is recomputed as a consistency check.
                double fResistanceCalc = calculateResistance(fLength, fArea, fResistivity, fContactResistance);		    
                // This is the absolute difference. Example: with a computed 0.1616, a given 0.1618
                // differs by 2e-4, which exceeds C_fDELTA and throws.
                if (Math.Sqrt(Math.Pow(fResistanceCalc - fResistance, 2.0)) > CCable.C_fDELTA) {
                    throw new CCableException(fResistance, fResistanceCalc);
                }
                m_fLength = fLength;
                m_fArea = fArea;
                m_fResistivity = fResistivity;
                // The computed resistance is stored rather than the given one, so stored values
                // always satisfy the formula.
                m_fResistance = fResistanceCalc;
            }
            // Runs on every path, including computed resistivity. Any resistivity within the
            // window of a table entry is therefore labelled with that material.
            m_eMaterial = getMaterial(m_fResistivity);
            m_fContactResistance = fContactResistance;			 
        }

        /**
	     * Shallow copy to maintain generic code is more than 
	     * 2 classes uses the CClonable interface.
    	 */
        public virtual CCable self {
            // Returns this same instance, not a copy.
            get { return this; }
        }

        public override string ToString() {
            return m_strName; 
        }

        // Class functions

        /*
        * Map that matches material to their corresponding resistivity.
        * Can be used to retrieve all materials
        */
        public static IDictionary<eCABLE_MATERIAL, double> cableMaterialMap() {
            // Filled on the first call only. Later calls return the same dictionary, which has no
            // entry for E_CUSTOM.
            if (m_cableMaterialMap == null) {
                m_cableMaterialMap = new Dictionary<eCABLE_MATERIAL, double>();
                m_cableMaterialMap.Add(eCABLE_MATERIAL.E_OXYGEN_FREE_COPPER, C_fMATERIAL_OXYGEN_FREE_COPPER);
                m_cableMaterialMap.Add(eCABLE_MATERIAL.E_ORDINARY_COPPER, C_fMATERIAL_ORDINARY_COPPER);
                m_cableMaterialMap.Add(eCABLE_MATERIAL.E_TINNED_COPPER, C_fMATERIAL_TINNED_COPPER);
            }
            return m_cableMaterialMap;
        }

        /*
        * Calculate resistance
        */
        public static double calculateResistance(double fLength, double fArea, double fResistivity, double fContactResistance) {
            // Example: length 10, area 2.5, resistivity 2.02e-8 and contact 0.01 give 4·0.01 +
            // 2·10·2.02e-8/2.5e-6 = 0.04 + 0.1616 = 0.2016.
            return (4.0*fContactResistance + 2.0*fLength*fResistivity/(fArea/CCable.C_fMM2_SCALE_FACTOR));
        }

        /*
        * Calculate resistivity
        */
        public static double calculateResistivity(double fLength, double fArea, double fResistance, double fContactResistance) {
		    // Inverse of calculateResistance for resistivity. Contact resistance is subtracted
		    // before scaling by area over twice the length.
		    return ((fResistance-4.0*fContactResistance)*(fArea/CCable.C_fMM2_SCALE_FACTOR)/( ( 2.0*fLength ) ));
        }

        /*
        * Return the material that match the resistivity
        */
        protected eCABLE_MATERIAL getMaterial(double fResistivity) {
            // Determine which material
            eCABLE_MATERIAL eMaterial = eCABLE_MATERIAL.E_CUSTOM;
            // Each match shrinks the window to its own distance. Example: 2.0e-8 is 2e-10 from
            // ordinary and 1e-10 from tinned copper, so tinned is chosen in either enumeration
            // order.
            double fNearestDelta = CCable.C_fMATERIAL_DELTA;
            foreach (KeyValuePair<eCABLE_MATERIAL, double> kv in cableMaterialMap()) {
                // The comparison is open on both sides. A value exactly ±1e-9 from an entry does
                // not match it. The windows of ordinary and tinned copper overlap, so the nearest
                // material wins.
                if (Math.Abs(fResistivity - kv.Value) < fNearestDelta) {
                    eMaterial = kv.Key;
                    fNearestDelta = Math.Abs(fResistivity - kv.Value);
                }
            }
            return eMaterial;
        }

        /**
        * Write a snap shot of the cable to the stream, so that it easy 
        * to detect changes to the cable at runtime. 
        * The snap shot is created each time an EditPanel is updated.
        * This method need to implement all variables in this class
        * that surely will cause a change in the model, if changed.
        */
        public void getSnapshotForDetectionOfChanges(System.IO.Stream stream) {
            // Each value is written by its own Serialize call in a fixed order, so two snapshots
            // compare equal only when every listed field is equal.
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = 
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

            // A null name writes nothing, so a null name and an absent name give the same bytes.
            if (m_strName != null) {
                bf.Serialize(stream, m_strName);
            }
            bf.Serialize(stream, m_fLength);
            bf.Serialize(stream, m_fArea);
            bf.Serialize(stream, m_fResistivity);
            bf.Serialize(stream, m_fResistance);
            bf.Serialize(stream, m_fContactResistance);
            bf.Serialize(stream, m_eMaterial);

        }
        #endregion

        #region Serialization     
        /**
        * Method called from .NET BinaryFormatter after
        * successful deserialize. This method
        * workaround missing elements from earlier versions
        * of the file format.
        * */
        [OnDeserialized()]
        internal void OnDeserializedMethod(StreamingContext context) {
            // Reads the file version from the shared serialization facade, which must already hold
            // the header of the file being loaded. For version 0 files the stored resistance is
            // replaced by one computed from the other stored values.
            if (CLogicFacade.instance.serializationFacade.modelFileHeader.version <= 0) {
                m_fResistance = calculateResistance(m_fLength, m_fArea, m_fResistivity, m_fContactResistance);
            }
        }   
        #endregion
    }
}
