/*
 * Drives Update.Tool from the command line. It reads a config entry, sets it and reads it again,
 * then prints three MD5 forms and mails the file twice: once blocking and once asynchronously.
 * Arguments 0 to 3 are read up front, so fewer than four throws before any output. Arguments 4 to
 * 6 are read only inside NewMail.
 */
using System;
using System.Threading;
using Update.Tool;

namespace UpdateToolExample
{
    /// <summary>
    /// UpdateToolExample CONFIG KEY VALUE FILE TO FROM PASSWORD
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            string config = args[0], key = args[1], value = args[2], file = args[3];
            Console.WriteLine(key + " = " + ConfigTools.Get(config, key));
            ConfigTools.Set(config, key, value);
            Console.WriteLine(key + " = " + ConfigTools.Get(config, key));

            Console.WriteLine("GetMd5Hash(" + file + ") = " + MD5Tools.GetMd5Hash(file));
            Console.WriteLine("GetMd5(" + value + ") = " + MD5Tools.GetMd5(value));
            Console.WriteLine("Md5InMSDN(" + value + ") = " + MD5Tools.Md5InMSDN(value));

            // SendEmail disposes its message, so each send gets a mail of its own.
            MailTools NewMail()
            {
                // The arguments go in the order target, source, password, subject, body, and the
                // body carries the file's digest.
                var mail = new MailTools(args[4], args[5], args[6], "UpdateTool", "MD5 " + MD5Tools.GetMd5Hash(file));
                mail.Attachments(file);
                return mail;
            }

            NewMail().SendEmail();
            Console.WriteLine("SendEmail: sent");

            var completed = new ManualResetEvent(false);
            NewMail().SendAsync((sender, e) =>
            {
                Console.WriteLine("SendAsync: UserState " + e.UserState + ", error " + e.Error);
                completed.Set();
            });
            // Without this wait Main could return, and the process end, before the asynchronous
            // send reports back; the handler's Set releases it.
            completed.WaitOne();
        }
    }
}
