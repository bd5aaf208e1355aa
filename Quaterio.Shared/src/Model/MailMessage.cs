/*
 * An email to compose: recipient name and address, subject and body text.
 */
namespace Quaterio.Shared.Model
{
    public class MailMessage
    {
        public string RecipientName { get; set; }
        public string RecipientAddress { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
    }
}
