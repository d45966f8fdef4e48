/*
 * Declares option choices: file deletion, how clips go into email, email body type, option page
 * groups and an email account's sending or receiving role.
 */
namespace BriefClips
{
    public enum DeleteBehavior
    {
        LeaveFile = 0,
        Ask,
        DeleteFile
    }
    public enum EmailClipFormat
    {
        Attached,
        Inline,
        AttachedAndInline
    }
    public enum EmailBodyContentType
    {
        PlainText = 0,
        Rtf,
        HTML
    }
    public enum OptionGroup
    {
        Behavior,
        Save,
        Visual,
        Email
    }
    public enum EmailAccountType
    {
        SendOnly,
        RecvOnly,
        SendandRecv
    };
}
