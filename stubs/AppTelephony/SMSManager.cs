// Stand-in for the CyreZo telephony library (CYREZO.AppTelephony): the SMS folders kept as XML
// files, Messages/Inbox.xml and Messages/Sent Items.xml, each a <Messages> list of <Message>
// elements whose <Read> says whether it has been read.
using System.IO;
using System.Xml;

namespace CYREZO.AppTelephony
{
    public enum SMSFolderType
    {
        Inbox,
        SentItem
    }

    public class SMSManager
    {
        public SMSFolderType MessagesFolder;
        public string SMSFolderPath;

        /// <summary>
        /// Returns the file that holds the current folder's messages.
        /// </summary>
        public string GetMessagesXML()
        {
            return Path.Combine(SMSFolderPath, MessagesFolder == SMSFolderType.Inbox ? "Inbox.xml" : "Sent Items.xml");
        }

        public SMSMessages GetMessages()
        {
            XmlDocument document = new XmlDocument();
            document.Load(GetMessagesXML());
            return new SMSMessages(document.SelectNodes("/Messages/Message"));
        }
    }

    public class SMSMessages
    {
        private readonly XmlNodeList messages;

        public SMSMessages(XmlNodeList messages)
        {
            this.messages = messages;
        }

        public int GetUnreadMessages()
        {
            int unread = 0;
            foreach (XmlNode message in messages)
                if (message["Read"] == null || message["Read"].InnerText.Trim().ToLower() != "true")
                    unread++;
            return unread;
        }
    }
}
