using System;

namespace Library.Core
{
    /// <summary>
    /// System Data Struct - “device_name”
    ///                       "model"
    ///                       "serialno"
    ///                       "revisionno"
    ///                       "date"
    ///                       "time"
    ///                       "userid"
    /// </summary>
    public class SystemDataStruct : BaseDataStruct
    {
        public SystemDataStruct()
        {
        }
        /// <summary>
        /// The trailing comments show examples of the field format.
        /// </summary>
        public String m_strDeviceName = "";//EC LITE
        public String m_strModel = "";//MCH10T
        public String m_strSerialNo = "";//143-0055
        public String m_strRevisionNo = "";//02.04
        public String m_strDate = "";//07.08.15
        public String m_strTime = "";//14.04.37
        public String m_strUserId = "";//USER: 001-1234567890
    }
}
