/*
 * Plain data object holding a source name and its integer type code, both set by the constructor.
 */
using DevExpress.XtraTreeList.Nodes;

namespace WelraNia.Administration.Console.ScannerConfiguration
{
    public class SourceListNodeTag
    {
        public string m_SourceName;
        /// <summary>
        /// Left null by the constructor, which fills only the integer type.
        /// </summary>
        public string m_SourceType;
        public int m_SourceTypeInt;

        public SourceListNodeTag(string sourceName, int sourceType)
        {
            m_SourceName = sourceName;
            m_SourceTypeInt = sourceType;
        }
    }
}
