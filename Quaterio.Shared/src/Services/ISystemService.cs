/*
 * Contract for OS-level actions: launching a known SystemActivity or any URI string, sending a
 * MailMessage, reading the system accent color and store name, and building a contact mail
 * message. Launch's approval flag defaults to true.
 */
using System.Drawing;
using System.Threading.Tasks;
using Quaterio.Shared.Model;

namespace Quaterio.Shared.Services
{
    public enum SystemActivity
    {
        Settings_Network,
        Settings_Location,
        StorePage,
        StoreProtocolLinkToApp,
        StoreReviewApp,
        StoreOtherApps
    }

    public interface ISystemService
    {
        Task LaunchKnown(SystemActivity activity);

        Task Launch(string uri, bool getUserApprovalForVisitingExternalLink = true);

        Task SendMail(MailMessage message);

        Color GetSystemAccentColor();

        string GetStore();

        MailMessage GetContactMailMessage();
    }
}
