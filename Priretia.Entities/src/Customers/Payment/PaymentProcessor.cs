/*
 * Holds the settings for one payment gateway account as a struct of public mutable fields, and
 * numbers the payment processors.
 */
using System;

namespace Priretia.Entities.Customers.Payment
{
    /// <summary>
    /// The switches are Int32 fields rather than bool. Being a struct, each assignment copies all
    /// fields, so a changed copy does not alter the original.
    /// </summary>
    public struct AuthorizeDotNetAccount
    {
        public Int32 id;
        public string x_Type;
        public string x_Login;
        public string x_Password;
        public string x_version;
        public string x_Curcode;
        public string x_Method;
        public string x_AIMType;
        public Int32 x_CVV;
        public Int32 x_testmode;
        public Int32 x_eCheck;
        public Int32 x_secureSource;
        public Int32 x_eChecksPending;
        public string x_cards;
    }
    /// <summary>
    /// Unknown is 0, so an unset Processor reads as Unknown. Numbered variants of the same gateway
    /// are separate members with their own codes.
    /// </summary>
    public enum Processor
    {
        Unknown = 0,
        AuthorizeDotNet = 1,
        Braintree = 2,
        CyberSource = 3,
        Stripe = 4,
        Square = 5,
        Stripe_screentime = 6,
        Stripe_sonarcentral = 7,
        AuthorizeDotNet_2 = 8,
        AuthorizeDotNet_3 = 9,
        AuthorizeDotNet_4 = 10,
        AuthorizeDotNet_5 = 11,
        AuthorizeDotNet_V = 12
    }
}
