/*
 * Holds one validity flag: false at construction, set by MakeValid, cleared by InValidate and read
 * by IsValid.
 */
namespace Library.Core
{
    public class BaseDataStruct
    {
        private bool m_bValid;
        public void MakeValid()
        {
            m_bValid = true;
        }

        public bool IsValid()
        {
            return m_bValid;
        }

        public void InValidate()
        {
            m_bValid = false;
        }
    }
}
