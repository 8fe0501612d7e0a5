using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Schema;
using System.Xml.Serialization;


namespace PDA_PushBall
{
    //----------------------------------------------------------------------
    //  Best score test
    //
    class XmlManage
    {
        void WriteBestScore()
        {
        }
    }
}
