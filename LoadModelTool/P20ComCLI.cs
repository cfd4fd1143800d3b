/*
 * Defines the fault, number-format, parameter-result and port enumerations, plus small data
 * classes for talking to a device. CFault turns a fault code or enum value into a fault and a
 * name, and CCommunicationException carries one CFault. CDeviceNode stores a 64-bit identifier as
 * two 32-bit halves and prints it as decimal or hex. The parameter read and write requests each
 * carry a response object that is filled in separately. Those requests and the parameter read and
 * write responses inherit a start address from CParameterAddress and chain their Dispose calls
 * down to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Collections;
using System.Runtime.InteropServices;

using System.Runtime.CompilerServices;
using System.Reflection;

using System.Runtime.ExceptionServices;

[assembly: 
AssemblyVersion("1.0.0.0")]
namespace LoadModelTool
{
	/// <summary>
	/// The integer CFault constructor maps codes to members explicitly rather than by underlying
	/// value, so members can be reordered or added without changing that mapping, though ordinal
	/// values would shift.
	/// </summary>
	public enum eFAULT
	{
		E_PORT_CLOSED,
		E_AMPLIFIER_RESPOND_TIME_OUT,
		E_AMPLIFIER_ABORT,
		E_AMPLIFIER_USER_ABORT,
		E_ERROR_CODE_NOT_IMPLEMENTED,
		E_PORT_ERR,
		E_SLAVE_RET_TIMEOUT,
		E_PKT_RESPONSE_TIMEOUT,
		E_SLAVE_SIZE_ERR,
		E_MASTER_SIZE_ERR,
		E_SLAVE_COMMAND_UNKNOWN,
		E_MASTER_RESPONSE_UNKNOWN,
		E_SLAVE_CHECKSUM_ERROR,
		E_MASTER_CHECKSUM_ERROR,
		E_PARSE_FAILED,
		E_GENERAL_UNEXPECTED,
		E_RS232_TIMEOUT,
		E_SESSION_INTERPRET_ERR,
		E_SESSION_RS232_LOST_BYTES
	}
	public enum eNUMBER_FORMAT_STRING
	{
		E_INTEGER,
		E_HEX
	}
    /// <summary>
    /// E_READ_ONLY has underlying value 0, so any unassigned field of this type reads as
    /// E_READ_ONLY rather than E_OK.
    /// </summary>
    public enum ePARAMETER_ERROR
    {
        E_READ_ONLY,
        E_PARAM_LOCKED,
        E_REJECTED,
        E_LIMITED,
        E_ACCEPTED,
        E_STATE_MISMATCH,
        E_MODEL_CHANGED,
        E_MSG_NOT_FOR_ME,
        E_NO_MODEL,
        E_ACK_IN_PAYLOAD,
        E_NO_ACK,
        E_OK,
        E_ERROR,
        E_NEGATIVE,
        E_MISSING_ARG,
        E_BAD_ARG,
        E_BUFFER_TO_SMALL,
        E_BAD_MESSAGE,
        E_MSG_HEAP_ERR,
        E_BLOCK_ERR,
        E_WRITE_ERR,
        E_READ_ERR,
        E_BAD_ADDRESS,
        E_UNSUPPORTED_OPERATION,
        E_MALLOC_ERR,
        E_OVERFLOW,
        E_TAG_BAD_SEQUENCE,
        E_TAG_NOT_SUPPORTED,
        E_TAG_UNKNOWN,
        E_TAG_WRONG,
        E_MSG_UNKNOWN,
        E_NO_SUCH_ENDPOINT,
        E_RECEVIER_BUSY,
        E_NO_SUCH_RM_ENDPOINT
    }
    /// <summary>
    /// E_CLOSED is the port that a default-constructed CDeviceNode reports.
    /// </summary>
    public enum ePORT
    {
	    E_USB,
	    E_RS232,
	    E_FENTETIA_ETHERNET,
	    E_CLOSED
    }
}
namespace LoadModelTool
{
	public class CFault : IDisposable
	{
		private eFAULT m_eFault;
		public CFault(eFAULT eFault)
		{
			m_eFault = eFault;
		}

        /// <summary>
        /// Codes 1 to 14 map in order onto E_PORT_ERR through E_SESSION_RS232_LOST_BYTES; for
        /// example 12 gives E_RS232_TIMEOUT. Any other value, including 0 and negatives, becomes
        /// E_ERROR_CODE_NOT_IMPLEMENTED. The mapping does not follow enum ordinals: code 1 is
        /// E_PORT_ERR, whose underlying value is 5.
        /// </summary>
        public CFault(int nFaultCode)
        {
            switch (nFaultCode)
            {
                case 1:
                    m_eFault = eFAULT.E_PORT_ERR;
                    break;
                case 2:
                    m_eFault = eFAULT.E_SLAVE_RET_TIMEOUT;
                    break;
                case 3:
                    m_eFault = eFAULT.E_PKT_RESPONSE_TIMEOUT;
                    break;
                case 4:
                    m_eFault = eFAULT.E_SLAVE_SIZE_ERR;
                    break;
                case 5:
                    m_eFault = eFAULT.E_MASTER_SIZE_ERR;
                    break;
                case 6:
                    m_eFault = eFAULT.E_SLAVE_COMMAND_UNKNOWN;
                    break;
                case 7:
                    m_eFault = eFAULT.E_MASTER_RESPONSE_UNKNOWN;
                    break;
                case 8:
                    m_eFault = eFAULT.E_SLAVE_CHECKSUM_ERROR;
                    break;
                case 9:
                    m_eFault = eFAULT.E_MASTER_CHECKSUM_ERROR;
                    break;
                case 10:
                    m_eFault = eFAULT.E_PARSE_FAILED;
                    break;
                case 11:
                    m_eFault = eFAULT.E_GENERAL_UNEXPECTED;
                    break;
                case 12:
                    m_eFault = eFAULT.E_RS232_TIMEOUT;
                    break;
                case 13:
                    m_eFault = eFAULT.E_SESSION_INTERPRET_ERR;
                    break;
                case 14:
                    m_eFault = eFAULT.E_SESSION_RS232_LOST_BYTES;
                    break;
                default:
                    m_eFault = eFAULT.E_ERROR_CODE_NOT_IMPLEMENTED;
                    break;
            }
        }
        private void cleanUp()
		{
		}
        
        public virtual eFAULT getValue()
		{
			return m_eFault;
		}
        
        /// <summary>
        /// Returns the member's name, except that E_AMPLIFIER_RESPOND_TIME_OUT yields the text
        /// "E_AMPLIFIER_RESPOND_FAILURE". A value outside the declared members, such as a cast
        /// integer, falls through to "Unknown enum value".
        /// </summary>
        public override string ToString()
		{
			switch (m_eFault)
			{
			case eFAULT.E_PORT_CLOSED:
				return "E_PORT_CLOSED";
			case eFAULT.E_AMPLIFIER_RESPOND_TIME_OUT:
				return "E_AMPLIFIER_RESPOND_FAILURE";
			case eFAULT.E_AMPLIFIER_ABORT:
				return "E_AMPLIFIER_ABORT";
			case eFAULT.E_AMPLIFIER_USER_ABORT:
				return "E_AMPLIFIER_USER_ABORT";
			case eFAULT.E_ERROR_CODE_NOT_IMPLEMENTED:
				return "E_ERROR_CODE_NOT_IMPLEMENTED";
			case eFAULT.E_PORT_ERR:
				return "E_PORT_ERR";
			case eFAULT.E_SLAVE_RET_TIMEOUT:
				return "E_SLAVE_RET_TIMEOUT";
			case eFAULT.E_PKT_RESPONSE_TIMEOUT:
				return "E_PKT_RESPONSE_TIMEOUT";
			case eFAULT.E_SLAVE_SIZE_ERR:
				return "E_SLAVE_SIZE_ERR";
			case eFAULT.E_MASTER_SIZE_ERR:
				return "E_MASTER_SIZE_ERR";
			case eFAULT.E_SLAVE_COMMAND_UNKNOWN:
				return "E_SLAVE_COMMAND_UNKNOWN";
			case eFAULT.E_MASTER_RESPONSE_UNKNOWN:
				return "E_MASTER_RESPONSE_UNKNOWN";
			case eFAULT.E_SLAVE_CHECKSUM_ERROR:
				return "E_SLAVE_CHECKSUM_ERROR";
			case eFAULT.E_MASTER_CHECKSUM_ERROR:
				return "E_MASTER_CHECKSUM_ERROR";
			case eFAULT.E_PARSE_FAILED:
				return "E_PARSE_FAILED";
			case eFAULT.E_GENERAL_UNEXPECTED:
				return "E_GENERAL_UNEXPECTED";
			case eFAULT.E_RS232_TIMEOUT:
				return "E_RS232_TIMEOUT";
			case eFAULT.E_SESSION_INTERPRET_ERR:
				return "E_SESSION_INTERPRET_ERR";
			case eFAULT.E_SESSION_RS232_LOST_BYTES:
				return "E_SESSION_RS232_LOST_BYTES";
			}
			return "Unknown enum value";
		}
        
		/// <summary>
		/// Only the disposing path calls cleanUp, which is empty, so disposing releases nothing
		/// today; subclasses can override this method to add their own release steps.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				cleanUp();
			}
		}
        
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace LoadModelTool
{
	/// <summary>
	/// Calls the base Exception constructor with no message, so callers must use getFault() to
	/// learn what went wrong.
	/// </summary>
	public class CCommunicationException : Exception, IDisposable
	{
		private CFault m_fault;
		public CCommunicationException(eFAULT eFault) : base()
		{
			m_fault = new CFault(eFault);
		}
		/// <summary>
		/// The integer code goes through CFault's code mapping, so an unmapped code gives
		/// E_ERROR_CODE_NOT_IMPLEMENTED rather than throwing.
		/// </summary>
		public CCommunicationException(int nFaultCode)
		{
			m_fault = new CFault(nFaultCode);
		}
        private void cleanUp()
		{
		}
        
        public virtual CFault getFault()
		{
			return m_fault;
		}
        
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				cleanUp();
			}
		}
        
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace LoadModelTool
{
	/// <summary>
	/// Every field is an enum, an integer or a string, so the default serializer can handle the
	/// whole node.
	/// </summary>
	[Serializable]
	public class CDeviceNode : IDisposable
	{
		private eNUMBER_FORMAT_STRING m_Enumber_format_string;
		private ePORT m_ePort;
		private uint m_unLowID;
		private uint m_unHighID;
		private ushort m_unModuleClass;
		private string m_strName;
		public CDeviceNode(ePORT ePort, uint unLowID, uint unHighID, ushort unModuleClass, string strName) : base()
		{
			m_Enumber_format_string = eNUMBER_FORMAT_STRING.E_INTEGER;
			m_ePort = ePort;
			m_unLowID = unLowID;
			m_unHighID = unHighID;
			m_unModuleClass = unModuleClass;
			m_strName = strName;
		}
		/// <summary>
		/// Gives a closed port, a zero identifier, module class 0 and an empty name. Like the other
		/// constructor, it selects decimal output.
		/// </summary>
		public CDeviceNode()
		{
			m_Enumber_format_string = eNUMBER_FORMAT_STRING.E_INTEGER;
			m_ePort = ePORT.E_CLOSED;
			m_unLowID = 0u;
			m_unHighID = 0u;
			m_unModuleClass = 0;
			m_strName = "";
		}
        
        public virtual ePORT port
		{
			get
			{
				return m_ePort;
			}
		}
        
        public virtual uint lowID
		{
			get
			{
				return m_unLowID;
			}
		}
        
        public virtual uint highID
		{
			get
			{
				return m_unHighID;
			}
		}
        
        public virtual ushort moduleClass
		{
			get
			{
				return m_unModuleClass;
			}
		}
        
        public virtual string name
		{
			get
			{
				return m_strName;
			}
		}
        
        /// <summary>
        /// Selects which format ToString produces, and it is the only field that can change after
        /// construction.
        /// </summary>
        public virtual eNUMBER_FORMAT_STRING numberFormatString
		{
			get
			{
				return m_Enumber_format_string;
			}
			set
			{
				m_Enumber_format_string = value;
			}
		}
        
        /// <summary>
        /// In decimal mode the value is high * 2^32 + low, computed as ulong, so it cannot
        /// overflow: high 1 and low 5 give 4294967301. In hex mode each half becomes eight
        /// uppercase digits joined by a colon, so high 1 and low 255 give "00000001:000000FF". Any
        /// other format value returns an empty string.
        /// </summary>
        public override string ToString()
		{
			switch (m_Enumber_format_string)
			{
			case eNUMBER_FORMAT_STRING.E_INTEGER:
			{
				ulong value = (ulong)m_unHighID * 4294967296uL + (ulong)m_unLowID;
				return value.ToString();
            }
			case eNUMBER_FORMAT_STRING.E_HEX:
			{
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append(uintToHex(m_unHighID));
				stringBuilder.Append(":");
				stringBuilder.Append(uintToHex(m_unLowID));
				return stringBuilder.ToString();
            }
			}
			return string.Empty;
		}
		
		/// <summary>
		/// For 0 to 9 it adds the code of '0' (48). For 10 to 15 it adds 55, so 10 maps to 65,
		/// which is 'A'. Values out of range are forced to 0 and print as '0'.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U2)]
		protected virtual char numToHex(int n)
		{
			if (n >= 0 && n <= 15)
			{
				if (n < 10)
				{
					return (char)(48 + n);
				}
				return (char)(55 + n);
			}
			else
			{
				n = 0;
			}
			if (n < 10)
			{
				return (char)(48 + n);
			}
			return (char)(55 + n);
		}
		/// <summary>
		/// Out-of-range input is forced to 0 and gives "00". Otherwise the high nibble prints
		/// before the low nibble, so 171 gives "AB", and the output is always two characters.
		/// </summary>
		protected virtual string byteToHex(int n)
		{
			if (n < 0 || n > 255)
			{
				n = 0;
			}
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append(numToHex(n >> 4 & 15));
			stringBuilder.Append(numToHex(n & 15));
			return stringBuilder.ToString();
		}
		/// <summary>
		/// Emits the bytes from most to least significant. The first shift leaves at most 255, so
		/// it needs no mask. The output is always eight characters with leading zeros, so 0x1234
		/// gives "00001234".
		/// </summary>
		protected virtual string uintToHex(uint n)
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append(byteToHex((int)(n >> 24)));
			stringBuilder.Append(byteToHex((int)(n >> 16 & 255u)));
			stringBuilder.Append(byteToHex((int)(n >> 8 & 255u)));
			stringBuilder.Append(byteToHex((int)(n & 255u)));
			return stringBuilder.ToString();
		}
        
		/// <summary>
		/// Empty because the node owns nothing that needs releasing.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}
        
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace LoadModelTool
{
	/// <summary>
	/// Describes a read of parameterCount parameters starting at the inherited startAddress. The
	/// response stays null until something assigns it.
	/// </summary>
	public class CCmdParamRead : CParameterAddress
	{
		private uint m_unParameterCount;
		private CCmdParamReadResponse m_response;
		public CCmdParamRead()
		{
		}
        private void cleanUp()
		{
		}
        
        public virtual uint parameterCount
		{
			get
			{
				return m_unParameterCount;
			}
			set
			{
				m_unParameterCount = value;
			}
		}
        
        public virtual CCmdParamReadResponse response
		{
			get
			{
				return m_response;
			}
			set
			{
				m_response = value;
			}
		}
        
		/// <summary>
		/// Runs local cleanup first, and the finally block makes sure the base Dispose still runs
		/// if cleanUp throws.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					cleanUp();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
namespace LoadModelTool
{
	public class CCmdParamWriteResponse : CParameterAddress
	{
		/// <summary>
		/// Until it is set, this reads E_READ_ONLY, the enum's zero member.
		/// </summary>
		private ePARAMETER_ERROR m_eReturnCode;
		public CCmdParamWriteResponse()
		{
		}
        private void cleanUp()
		{
		}
        
        public virtual ePARAMETER_ERROR returnCode
		{
			get
			{
				return m_eReturnCode;
			}
			set
			{
				m_eReturnCode = value;
			}
		}
        
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					cleanUp();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
namespace LoadModelTool
{
	public class CCmdParamWrite : CParameterAddress
	{
		private CCmdParamWriteResponse m_response;
		private IList<uint> m_lIntdata;
		private IList<float> m_lFloatdata;
		/// <summary>
		/// Both lists start empty and have no setters, so callers fill the same instances in place
		/// and never see null. If an allocation throws, the finally block disposes the base part
		/// before the exception propagates.
		/// </summary>
		public CCmdParamWrite() : base()
		{
			bool bListsCreated = false;
            try
			{
				m_lIntdata = new List<uint>();
				m_lFloatdata = new List<float>();
				bListsCreated = true;
			}
			finally
			{
				if (!bListsCreated)
				{
					base.Dispose(true);
				}
			}
		}
        private void cleanUp()
		{
		}
        
        /// <summary>
        /// This returns the live list, so changes made by the caller become the request's data.
        /// </summary>
        public virtual IList<uint> parameterListInt
		{
			get
			{
				return m_lIntdata;
			}
		}
        
        public virtual IList<float> parameterListFloat
		{
			get
			{
				return m_lFloatdata;
			}
		}
        
        public virtual CCmdParamWriteResponse response
		{
			get
			{
				return m_response;
			}
			set
			{
				m_response = value;
			}
		}

        /// <summary>
        /// Uses the same ordering as the other parameter classes: cleanUp first, then the base
        /// Dispose in a finally block.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
            if (disposing)
			{
				try
				{
					cleanUp();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
namespace LoadModelTool
{
	/// <summary>
	/// Holds the result code and the values returned for a read. returnCode reads E_READ_ONLY, the
	/// zero member, until it is assigned.
	/// </summary>
	public class CCmdParamReadResponse : CParameterAddress
	{
		private ePARAMETER_ERROR m_eReturnCode;
		private IList<uint> m_lIntdata;
		private IList<float> m_lFloatdata;
		/// <summary>
		/// As in CCmdParamWrite, the value lists are created once. If allocation fails, the base is
		/// disposed before the exception propagates.
		/// </summary>
		public CCmdParamReadResponse() : base()
		{
			bool bListsCreated = false;
			try
			{
				m_lIntdata = new List<uint>();
				m_lFloatdata = new List<float>();
				bListsCreated = true;
			}
			finally
			{
				if (!bListsCreated)
				{
					base.Dispose(true);
				}
			}
		}
		private void cleanUp()
		{
		}
		
		public virtual ePARAMETER_ERROR returnCode
		{
			get
			{
				return m_eReturnCode;
			}
			set
			{
				m_eReturnCode = value;
			}
		}
		
		/// <summary>
		/// The integer and float lists are separate, and neither is cleared or resized here, so
		/// callers decide which one holds the values.
		/// </summary>
		public virtual IList<uint> parameterListInt
		{
			get
			{
				return m_lIntdata;
			}
		}
		
		public virtual IList<float> parameterListFloat
		{
			get
			{
				return m_lFloatdata;
			}
		}
        
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					cleanUp();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
namespace LoadModelTool
{
	/// <summary>
	/// data and response both start null and are set only through their properties.
	/// </summary>
	public class CCmdTestWrite : IDisposable
	{
		private string m_strData;
		private CCmdTestWriteResponse m_response;
		public CCmdTestWrite()
		{
		}
        private void cleanUp()
		{
		}
        
        public virtual string data
		{
			get
			{
				return m_strData;
			}
			set
			{
				m_strData = value;
			}
		}
        
        public virtual CCmdTestWriteResponse response
		{
			get
			{
				return m_response;
			}
			set
			{
				m_response = value;
			}
		}
        
		/// <summary>
		/// cleanUp is empty, so disposing currently has no effect.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				cleanUp();
			}
		}
        
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace LoadModelTool
{
	/// <summary>
	/// Holds the text that comes back for a test write, which is null until assigned.
	/// </summary>
	public class CCmdTestWriteResponse : IDisposable
	{
		private string m_strData;
		public CCmdTestWriteResponse()
		{
		}
        private void cleanUp()
		{
		}
        
        public virtual string data
		{
			get
			{
				return m_strData;
			}
			set
			{
				m_strData = value;
			}
		}
        
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				cleanUp();
			}
		}
        
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
namespace LoadModelTool
{
	/// <summary>
	/// This base class holds the start address shared by the parameter requests and responses, and
	/// it is 0 until set. Derived classes override Dispose(bool) and then call back into it.
	/// </summary>
	public class CParameterAddress : IDisposable
	{
		private uint m_unStartAddress;
		public CParameterAddress()
		{
		}
        private void cleanUp()
		{
		}
        
        public virtual uint startAddress
		{
			get
			{
				return m_unStartAddress;
			}
			set
			{
				m_unStartAddress = value;
			}
		}
        
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				cleanUp();
			}
		}
        
		/// <summary>
		/// The public Dispose is not virtual. It calls the overridable Dispose(bool), so a derived
		/// class's cleanup runs first, then chains down to this class's cleanUp.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
