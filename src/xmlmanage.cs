/*
 * Keeps the highest score seen in BestScore.xml beside the application, serialized as a single
 * int.
 */
using System.IO;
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
        /// <summary>
        /// Keeps the best score in an XML file in the application folder and gives it back.
        /// </summary>
        internal int WriteBestScore(int iScore)
        {
            string sFile = Path.Combine(new GameStructure().GetApplicationPath(), "BestScore.xml");
            XmlSerializer myXmlSerializer = new XmlSerializer(typeof(int));
            if (File.Exists(sFile))
            {
                using (FileStream myStream = File.OpenRead(sFile))
                {
                    int iBestScore = (int)myXmlSerializer.Deserialize(myStream);
                    // A tie keeps the stored value without writing: stored 120 with a score of 90
                    // or 120 returns 120, while a score of 150 rewrites the file and returns 150.
                    if (iBestScore >= iScore)
                    {
                        return iBestScore;
                    }
                }
            }
            // The read stream is already closed here, so the file can be recreated; if no file
            // existed, it is simply created.
            using (FileStream myStream = File.Create(sFile))
            {
                myXmlSerializer.Serialize(myStream, iScore);
            }
            return iScore;
        }
    }
}
