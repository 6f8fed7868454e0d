/*
 * Holds the six identification strings of a license (user, company, e-mail, part number, serial
 * number and product code) in plain mutable fields with pass-through properties. LicenseState
 * builds one from the admin services and reads and writes through it.
 */
using System;

namespace WelraNia.Administration.Console.Licensing
{
    public class License
    {
        /// <summary>
        /// Every field starts as String.Empty, so a default-constructed License returns empty
        /// strings rather than null, though the constructor and setters store whatever they are
        /// given, null included.
        /// </summary>
        private string  m_UserName = String.Empty;
        private string  m_Company = String.Empty;
        private string  m_Email = String.Empty;
        private string  m_PartNumber = String.Empty;
        private string  m_SerialNumber = String.Empty;
        private string  m_ProductCode = String.Empty;

        /// <summary>
        /// Leaves all six values empty; LicenseState uses this for its first m_License until
        /// UpdateLicenseState replaces it.
        /// </summary>
        public License()
        {
        }

        /// <summary>
        /// All six parameters are strings, so swapping two arguments, such as serial number and
        /// product code, still compiles.
        /// </summary>
        public License(string  userName, string  company, string  eMail, string  partNumber, string  serialNumber, string  productCode)
        {
            m_UserName = userName;
            m_Company = company;
            m_Email = eMail;
            m_PartNumber = partNumber;
            m_SerialNumber = serialNumber;
            m_ProductCode = productCode;
        }

        public string UserName
        {
            get
            {
                return m_UserName;
            }
            set
            {
                m_UserName = value;
            }
        }

        public string Company
        {
            get
            {
                return m_Company;
            }
            set
            {
                m_Company = value;
            }
        }

        public string Email
        {
            get
            {
                return m_Email;
            }
            set
            {
                m_Email = value;
            }
        }

        public string PartNumber
        {
            get
            {
                return m_PartNumber;
            }
            set
            {
                m_PartNumber = value;
            }
        }

        public string SerialNumber
        {
            get
            {
                return m_SerialNumber;
            }
            set
            {
                m_SerialNumber = value;
            }
        }

        public string ProductCode
        {
            get
            {
                return m_ProductCode;
            }
            set
            {
                m_ProductCode = value;
            }
        }
    }
}
