/*
 * Plain record for one interface entry: name, id, active and selected flags, and an IPv4 address
 * string, all public mutable fields set by the constructor.
 */
namespace mtAnalyzerCom
{
    public class TDLInterface
    {
        public string m_Name;
        public string m_Id;
        public bool m_isActive;
        public bool m_isSelected;
        public string m_IpAddressV4;

        public TDLInterface(string name, string id, bool isActive, bool isSelected, string ipAddress)
        {
            m_Name = name;
            m_Id = id;
            m_isActive = isActive;
            m_IpAddressV4 = ipAddress;
            m_isSelected = isSelected;
        }
    }
}
