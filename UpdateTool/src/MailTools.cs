/*
 * Builds one plain-text mail message from sender, recipient, subject and body, optionally adds
 * file attachments, then sends it through a fixed SMTP host, logging in with the sender address
 * and the stored password. Callers construct it, call Attachments as many times as needed, then
 * call SendAsync or SendEmail. SendEmail disposes the message once the send returns.
 */
namespace Update.Tool
{
    using System.Text;
    using System.Net.Mail;
    using System.Net.Mime;
    using System.Net;
    using System.IO;

    /// <summary>
    /// 邮件工具类
    /// </summary>
    public class MailTools
    {
        private MailMessage _mailMessage;//处理邮件消息

        private SmtpClient _smtpClient;//处理邮箱客户端

        /// <summary>
        /// Used only to build the SMTP credentials at send time; the user name is the sender
        /// address.
        /// </summary>
        private string _passWord;//邮箱密码

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strDest">目标</param>
        /// <param name="strSrc">源邮箱</param>
        /// <param name="strPassword">源邮箱密码</param>
        /// <param name="strTitle">邮件标题</param>
        /// <param name="strBody">邮件内容</param>
        public MailTools(string strDest, string strSrc, string strPassword, string strTitle, string strBody)
        {
            this._passWord = strPassword;
            this._mailMessage = new MailMessage(new MailAddress(strSrc), new MailAddress(strDest));
            this._mailMessage.IsBodyHtml = false;//指定邮件不是Html格式
            this._mailMessage.Body = strBody;
            this._mailMessage.Subject = strTitle;//邮件主题
            this._mailMessage.SubjectEncoding = System.Text.Encoding.UTF8;//主题编码
            // The subject is UTF-8, but the body uses Encoding.Default, whose value depends on the
            // runtime and machine that sends it.
            this._mailMessage.BodyEncoding = System.Text.Encoding.Default;//正文编码
            this._mailMessage.Priority = MailPriority.Normal;//优先级：普通
        }

        /// <summary>
        /// 添加附件
        /// </summary>
        /// <param name="strPath">附件路径</param>
        public void Attachments(string strPath)
        {
            // The file is attached as generic binary data. Its creation, last-write and
            // last-access times are copied onto the disposition so the recipient sees the file's
            // own dates.
            Attachment data = new Attachment(strPath, MediaTypeNames.Application.Octet);
            ContentDisposition disposition = data.ContentDisposition;
            disposition.CreationDate = File.GetCreationTime(strPath);
            disposition.ModificationDate = File.GetLastWriteTime(strPath);
            disposition.ReadDate = File.GetLastAccessTime(strPath);
            this._mailMessage.Attachments.Add(data);//添加到附件中
        }

        /// <summary>
        /// 异步发送方式
        /// </summary>
        /// <param name="CompletedMethod">引发Completed方法返回的异步操作</param>
        public void SendAsync(SendCompletedEventHandler CompletedMethod)
        {
            // The client is kept in a field because sending continues after this method returns.
            // The handler runs when the send finishes or fails.
            this._smtpClient = new SmtpClient();
            this._smtpClient.Host = "smtp.aliyun.com";//指定SMTP服务器
            this._smtpClient.Credentials = new NetworkCredential(this._mailMessage.From.Address, this._passWord);
            this._smtpClient.Port = 587;
            this._smtpClient.EnableSsl = true;
            this._smtpClient.SendCompleted += CompletedMethod;
            this._smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;//指定电子邮件发送方式
            // Passed back to the handler as the UserState of the completion event to identify this
            // call.
            string userState = "Test Message1";//用于标记异步调用标识
            //异步发送
            this._smtpClient.SendAsync(this._mailMessage, userState);
        }

        /// <summary>
        /// 同步发送方式
        /// </summary>
        public void SendEmail()
        {
            using (SmtpClient smtpClient = new SmtpClient())
            {
                smtpClient.Host = "smtp.aliyun.com";//指定SMTP服务器
                smtpClient.Credentials = new NetworkCredential(this._mailMessage.From.Address, this._passWord);
                // SendAsync uses port 587, but this path connects on port 25, still with SSL
                // enabled.
                smtpClient.Port = 25;
                smtpClient.EnableSsl = true;
                smtpClient.Send(this._mailMessage);
            }
            // Releases the message and its attachments after the client is disposed.
            this._mailMessage.Dispose();
        }
    }
}
