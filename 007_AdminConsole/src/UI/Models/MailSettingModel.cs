/*
 * Mirrors the service's Mail settings for editing: sender, recipient, SMTP server, port,
 * credentials, SSL and send flag. SetData copies a Mail into the properties and then calls
 * ResetDiscardCommand, and Convert builds a new Mail from the current values. The port is kept
 * twice, as an int and as the text typed by the user, and the two setters keep them in step.
 */
using AdminConsole.ServiceReference.TMSAdmin;
using AdminConsole.UI.Commands;

namespace AdminConsole.UI.Models
{
    public class MailSettingModel : ModelBase
    {

        string from = "";
        int port;
        string portStr = "";
        bool sendMail = true;
        string smtpServer = "";
        string smtpUserName = "";
        string smtpPassword = "";
        string to = "";
        bool useSSL = false;
        /// <summary>
        /// Scratch target for int.TryParse in PortStr; it only carries a parsed value on its way to
        /// Port.
        /// </summary>
        int porttmp = 0;

        [DiscardChanges]
        public string From
        {
            get { return from; }
            set
            {
                from = value;
                OnPropertyChanged("From");
            }
        }

        public int Port { get { return port; }
            set
            {
                port = value;
                // Writes the text form straight to the field rather than through PortStr, so
                // setting Port does not parse again. For example, 587 makes portStr "587", and
                // both names are announced.
                this.portStr = value.ToString();
                OnPropertyChanged("Port");
                OnPropertyChanged("PortStr");
            }
        }

        [DiscardChanges]
        public string PortStr { get { return portStr; } 
            set {
                portStr = value;
                // Text that does not parse, such as "" or "abc", stays in portStr while Port keeps
                // its last number. Text like "25" sets Port to 25, and the Port setter then
                // rewrites portStr to "25".
                if (int.TryParse(value, out porttmp))
                {
                    Port = porttmp;
                }
            }
        }

        [DiscardChanges]
        public bool SendMail
        {
            get { return sendMail; }
            set
            {
                sendMail = value;
                OnPropertyChanged("SendMail");
            }
        }

        [DiscardChanges]
        public string SmtpServer
        {
            get { return smtpServer; }
            set
            {
                smtpServer = value;
                OnPropertyChanged("SmtpServer");
            }
        }

        [DiscardChanges]
        public string SmtpUserName
        {
            get { return smtpUserName; }
            set
            {
                smtpUserName = value;
                OnPropertyChanged("SmtpUserName");
            }
        }

        [DiscardChanges]
        public string SmtpPassword
        {
            get { return smtpPassword; }
            set
            {
                smtpPassword = value;
                OnPropertyChanged("SmtpPassword");
            }
        }

        [DiscardChanges]
        public string To
        {
            get { return to; }
            set
            {
                to = value;
                OnPropertyChanged("To");
            }
        }

        [DiscardChanges]
        public bool UseSSL
        {
            get { return useSSL; }
            set
            {
                useSSL = value;
                OnPropertyChanged("UseSSL");
            }
        }

        public void SetData(Mail mail)
        {
            this.From = mail.From;
            this.Port = mail.Port;
            this.SendMail = mail.SendMail;
            this.SmtpPassword = mail.SmtpPassword;
            this.SmtpServer = mail.SmtpServer;
            this.SmtpUserName = mail.SmtpUserName;
            this.To = mail.To;
            this.UseSSL = mail.UseSSL;
            // Runs after every property has been assigned, so it sees the complete loaded state.
            ResetDiscardCommand();
        }

        /// <summary>
        /// Only the int Port is sent back, so text left unparsed in PortStr is not part of the
        /// result.
        /// </summary>
        public Mail Convert()
        {
            return new Mail
            {
                From = this.From,
                Port = this.Port,
                SendMail = this.SendMail,
                SmtpPassword = this.SmtpPassword,
                SmtpServer = this.SmtpServer,
                SmtpUserName = this.SmtpUserName,
                To = this.To,
                UseSSL = this.UseSSL
            };
        }
    }
}
