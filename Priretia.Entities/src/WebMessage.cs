using System.Collections.Generic;

namespace Priretia.Entities
{
    /// <summary>
    /// Recipient scope of a web message. Values start at 1, so a default of 0 matches no member,
    /// and the EnumString text is the label and help text shown for each choice.
    /// </summary>
    public enum WebMessageType 
    { 
        // APW-14 - Web-Messaging for WWE

        /// <summary>
        /// Each user in the account will receive the message
        /// </summary>
        [EnumString("Account", "Each user in the account will receive the message.")]
        Account = 1,
        
        /// <summary>
        /// The specified user will receive the message
        /// </summary>
        [EnumString("User", "The specified user will receive the message.")]
        User = 2, 
        
        /// <summary>
        /// Each user in the account will receive the message until any ONE user in the account acknowledges the message.
        /// </summary>
        [EnumString("Any User", "Each user in the account will receive the message until any one user in the account acknowledges the message.")]
        SingleAccountUser = 3,

        /// <summary>
        /// Each user in the account will receive a message for the specified license.
        /// </summary>
        [EnumString("License", "Each user in the account will receive a message for the specified license.")]
        License = 4,

        /// <summary>
        /// Each user in the account will receive a message for the specified order.
        /// </summary>
        [EnumString("Order", "Each user in the account will receive a message for the specified order.")]
        Order = 5
    }
    
    /// <summary>
    /// When a message is shown at login. The member names do not match the labels:
    /// LoginWithoutAgreement repeats only until acknowledged, while LoginWithAgreement repeats at
    /// every login.
    /// </summary>
    public enum WebMessageTrigger 
    { 
        // APW-14 - Web-Messaging for WWE

        /// <summary>
        /// The user will be prompted every time they login until they acknowledge the message
        /// </summary>
        [EnumString("Every Login Until Acknowledged", "The message will be displayed after each login until the user acknowledges the message.")]
        LoginWithoutAgreement = 1, 

        /// <summary>
        /// The user will be prompted every time they login, regardless of whether they acknowledged it
        /// </summary>
        [EnumString("Every Login", "The message will be displayed after every login, regardless of whether the message was acknowledged.")]
        LoginWithAgreement = 2
    }

    /// <summary>
    /// How often a message is shown. Trigger defers to the WebMessageTrigger value, and Daily shows
    /// the message once per day.
    /// </summary>
    public enum WebMessageSchedule 
    { 
        // APW-14 - Web-Messaging for WWE

        /// <summary>
        /// The message will be displayed based on the specified Trigger(s)
        /// </summary>
        [EnumString("Trigger", "The message will be displayed based on each triggering event.")]
        Trigger = 1, 

        /// <summary>
        /// The message will be displayed daily
        /// </summary>
        [EnumString("Daily", "The message will be displayed once per day.")]
        Daily = 2
    }

    /// <summary>
    /// Presentation of a web message. Values start at 1, so a default of 0 matches no member.
    /// </summary>
    public enum WebMessageStyle 
    {
        // APW-14 - Web-Messaging for WWE

        /// <summary>
        /// The message will be displayed as a page in the current browser
        /// </summary>
        [EnumString("Page", "The message will be displayed as a page in the current browser.")]
        Page = 1, 

        /// <summary>
        /// The message will be displayed in a popup window
        /// </summary>
        [EnumString("Popup", "The message will be displayed in a popup window.")]
        Popup= 2
    }

    /// <summary>
    /// Groups a message with its state and queue entry. This is a struct, so assigning it copies
    /// the three fields; changing a copy leaves the original unchanged.
    /// </summary>
    public struct WebMessageSettingEntity
    {
        public WebMessageEntity Message;
        
        public WebMessageStateEntity State;
        
        public QueuedWebMessageEntity Queue;        
    }
}
