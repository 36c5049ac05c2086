/*
 * Models report conditions that pair a data view with a tree of rule statements, read from JSON
 * through Newtonsoft attributes. Condition holds a list of DataViewCondition entries, and each
 * entry's Statement is a node that is an All group, an Any group or a single name/operator/value
 * test. Eval walks the tree and hands each leaf test to an IBusinessRule, so the caller supplies
 * the thing being tested through that object. Stringify walks the same tree to build a readable,
 * tab-indented description, turning field and operator codes into display text.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Priretia.Entities.Monitors;

namespace Priretia.Entities.Reporting
{
    /// <summary>
    /// Root object of the JSON document; the "conditions" array deserializes into this list, which
    /// stays null when that key is absent.
    /// </summary>
    public class Condition
    {
        //Conditions
        [JsonProperty("conditions")]
        public List<DataViewCondition> dataviewConditions { get; set; }
    }

    /// <summary>
    /// Binds one rule tree to the data view it applies to; the JSON keys are "dataview" and
    /// "condition", not the property names.
    /// </summary>
    public class DataViewCondition
    {
        //Data View
        [JsonProperty("dataview")]
        public DataView dataview { get; set; }

        //Condition
        [JsonProperty("condition")]
        public Statement rule { get; set; }
    }

    /// <summary>
    /// One node of a rule tree. Its role depends only on which members are non-null: All is checked
    /// first, then Any, and only a node with neither is treated as a leaf test using Name, Operator
    /// and Value.
    /// </summary>
    [JsonObject]
    public class Statement
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("operator")]
        public string Operator { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }

        /// <summary>
        /// Child nodes that must all hold. When this is set, Any is ignored by both Eval and
        /// Stringify, even if it is also present in the JSON.
        /// </summary>
        [JsonProperty("all")]
        public Statement[] All { get; set; }

        /// <summary>
        /// Child nodes of which at least one must hold; used only when All is null.
        /// </summary>
        [JsonProperty("any")]
        public Statement[] Any { get; set; }

        /// <summary>
        /// Returns whether this node holds by recursing through All or Any children down to leaves,
        /// which are the only nodes that call businessRule. Children are evaluated left to right
        /// and evaluation stops early, so the leaves of later children may never reach
        /// businessRule.
        /// </summary>
        public bool Eval(IBusinessRule businessRule)
        {
            // Starts true so that an All group with no children yields true.
            bool retVal = true;

            if (All != null)
            {
                // The loop condition includes retVal, so the first false child ends the loop and
                // the group returns false; for children [true, false, true] only the first two are
                // evaluated.
                for (int i = 0; (i < All.Length) && retVal; i++)
                {
                    retVal = All[i].Eval(businessRule);
                }
            }
            else if (Any != null)
            {
                // An Any group starts false, so an empty Any array yields false.
                retVal = false;
                // Stops at the first child that returns true; for children [false, true, false]
                // the third is never evaluated.
                for (int i = 0; (i < Any.Length) && (retVal == false); i++)
                {
                    retVal = Any[i].Eval(businessRule);
                }
            }
            else
            {
                // Leaf test: the raw Name, Operator and Value strings go unchanged to the
                // evaluator, unlike Stringify, which maps them to display text.
                retVal = businessRule.Eval(this.Name, this.Operator, this.Value);
            }
            return retVal;
        }

        /// <summary>
        /// Builds a readable description of the tree. The level argument is the number of tab
        /// characters put before group headers, parentheses and joining words at this depth, and
        /// each child is rendered with level + 1. A leaf ignores level and returns a single line
        /// with no tabs and no line break. Lines end in CRLF.
        /// </summary>
        public string Stringify(int level)
        {
            string retVal = string.Empty;
            if (All != null)
            {
                // The header and opening parenthesis appear only for a non-empty array, so an
                // empty All returns an empty string. Example at level 0 with two leaves
                // (website_url includes x) and (website_duration greaterThan 60): "All of the
                // following are true :", "(", "(URL includes x)", "and", "(Duration (seconds) is
                // greater than 60)", ")", each on its own CRLF-terminated line.
                if (All.Length > 0)
                {
                    for(int i = 0; i < level; i++)
                    {
                        retVal = retVal + "\t";
                    }
                    retVal = retVal + "All of the following are true :\r\n";
                    for (int i = 0; i < level; i++)
                    {
                        retVal = retVal + "\t";
                    }
                    retVal = retVal + "(\r\n";
                }
                for (int i = 0; i < All.Length; i++)
                {
                    for (int j = 0; j < level; j++)
                    {
                        retVal = retVal + "\t";
                    }
                    retVal = retVal + "(";
                    // A nested group's own tabs and header follow directly after this opening
                    // parenthesis on the same line, and its text ends with CRLF, so the closing
                    // parenthesis lands on the next line.
                    retVal = retVal + All[i].Stringify(level + 1);
                    retVal = retVal + ")";
                    // The joining word goes only between children, never after the last one.
                    if ((i + 1) < All.Length)
                    {
                        retVal = retVal + "\r\n";
                        for (int j = 0; j < level; j++)
                        {
                            retVal = retVal + "\t";
                        }
                        retVal = retVal + "and";
                        retVal = retVal + "\r\n";
                    }
                }
                // The closing parenthesis goes on its own line, indented to the same level as the
                // header.
                if (All.Length > 0)
                {
                    retVal = retVal + "\r\n";
                    for (int i = 0; i < level; i++)
                    {
                        retVal = retVal + "\t";
                    }
                    retVal = retVal + ")\r\n";
                }
            }
            else if (Any != null)
            {
                // Same layout as the All branch, with a different header and "or" as the joining
                // word.
                if (Any.Length > 0)
                {
                    for (int i = 0; i < level; i++)
                    {
                        retVal = retVal + "\t";
                    }
                    retVal = retVal + "Any of the following is true :\r\n";
                    for (int i = 0; i < level; i++)
                    {
                        retVal = retVal + "\t";
                    }
                    retVal = retVal + "(\r\n";
                }
                for (int i = 0; i < Any.Length; i++)
                {
                    for (int j = 0; j < level; j++)
                    {
                        retVal = retVal + "\t";
                    }
                    retVal = retVal + "(";
                    retVal = retVal + Any[i].Stringify(level + 1);
                    retVal = retVal + ")";
                    if ((i + 1) < Any.Length)
                    {
                        retVal = retVal + "\r\n";
                        for (int j = 0; j < level; j++)
                        {
                            retVal = retVal + "\t";
                        }
                        retVal = retVal + "or";
                        retVal = retVal + "\r\n";
                    }
                }
                if (Any.Length > 0)
                {
                    retVal = retVal + "\r\n";
                    for (int i = 0; i < level; i++)
                    {
                        retVal = retVal + "\t";
                    }
                    retVal = retVal + ")\r\n";
                }
            }
            else
            {
                // Local copies are mapped to display text, leaving the Name and Operator
                // properties unchanged for Eval.
                string name = this.Name;
                string opertor = this.Operator;

                // Turns a field code into a display label. Several codes share one label, such as
                // each *_computer code becoming "Device Name", and a code with no case passes
                // through unchanged.
                switch (name)
                {
                    case "website_computer":
                        name = "Device Name";
                        break;

                    case "website_url":
                        name = "URL";
                        break;

                    case "website_searchterm":
                        name = "Search Term";
                        break;

                    case "website_windowtitle":
                        name = "Window Title";
                        break;

                    case "website_duration":
                        name = "Duration (seconds)";
                        break;

                    case "website_capturetimestamp":
                        name = "Date";
                        break;

                    case "website_blocktype":
                        name = "Website";
                        break;

                    case "website_blockcategory":
                        name = "Website Block Category";
                        break;

                    case "website_alertword":
                        name = "Blocking Alert Word";
                        break;
                    case "printing_computer":
                        name = "Device Name";
                        break;
                    case "printing_printername":
                        name = "Printer Name";
                        break;
                    case "printing_documentname":
                        name = "Document Name";
                        break;
                    case "printing_capturetimestamp":
                        name = "Date";
                        break;
                    case "keystroke_computer":
                        name = "Device Name";
                        break;
                    case "keystroke_keystroke":
                        name = "Keystroke";
                        break;
                    case "keystroke_capturetimestamp":
                        name = "Date";
                        break;
                    case "keystroke_executable":
                        name = "Executable";
                        break;
                    case "keystroke_alertword":
                        name = "Alert Word";
                        break;
                    case "im_computer":
                        name = "Device Name";
                        break;
                    case "im_participants":
                        name = "Participants";
                        break;
                    case "im_conversation":
                        name = "Conversation";
                        break;
                    case "im_duration":
                        name = "Duration (seconds)";
                        break;
                    case "im_capturetimestamp":
                        name = "Date";
                        break;
                    case "im_type":
                        name = "IM Type";
                        break;
                    case "im_alertword":
                        name = "Alert Word";
                        break;
                    case "email_body":
                        name = "Body";
                        break;
                    case "email_computer":
                        name = "Device Name";
                        break;
                    case "email_from":
                        name = "From";
                        break;
                    case "email_to":
                        name = "To";
                        break;
                    case "email_cc":
                        name = "Cc";
                        break;
                    case "email_bcc":
                        name = "Bcc";
                        break;
                    case "email_subject":
                        name = "Subject";
                        break;
                    case "email_sentdate":
                        name = "Sent Date";
                        break;
                    case "email_receiveddate":
                        name = "Received Date";
                        break;
                    case "email_type":
                        name = "Email Type";
                        break;
                    case "email_sent":
                        name = "Sent / Received";
                        break;
                    case "email_alertword":
                        name = "Alert Word";
                        break;
                    case "email_attachment":
                        name = "Attachment";
                        break;
                    case "application_computer":
                        name = "Device Name";
                        break;
                    case "application_duration":
                        name = "Duration (seconds)";
                        break;
                    case "application_active":
                        name = "Active Time (seconds)";
                        break;
                    case "application_executetimestamp":
                        name = "Executed Date";
                        break;
                    case "application_terminatetimestamp":
                        name = "Terminated Date";
                        break;
                    case "application_blocked":
                        name = "Blocked";
                        break;
                    case "logonevent_computer":
                        name = "Device Name";
                        break;
                    case "logonevent_type":
                        name = "Logon Event Type";
                        break;
                    case "logonevent_ipaddress":
                        name = "IP Address";
                        break;
                    case "logonevent_remotehost":
                        name = "Remote Host";
                        break;
                    case "logonevent_capturetimestamp":
                        name = "Date";
                        break;
                    case "fileaction_computer":
                        name = "Device Name";
                        break;
                    case "fileaction_actiontype":
                        name = "Action Type";
                        break;
                    case "fileaction_category":
                        name = "Category";
                        break;
                    case "fileaction_sourcefilename":
                        name = "Original Filename";
                        break;
                    case "fileaction_targetfilename":
                        name = "New Filename/Webmail client";
                        break;
                    case "fileaction_capturetimestamp":
                        name = "Date";
                        break;
                }
                // Runs after the name mapping because equalTo and notEqualTo test the mapped
                // label: website_blocktype becomes "Website" and then reads "blocking type is
                // equal to". Operator codes with no case pass through unchanged.
                switch (opertor)
                {
                    case "doesNotInclude":
                        opertor = "does not include";
                        break;
                    case "equalTo":
                        if (name == "Website")
                        {
                            opertor = "blocking type is equal to";
                        }
                        else
                        {
                            opertor = "is equal to";
                        }
                        break;
                    case "greaterThan":
                        opertor = "is greater than";
                        break;
                    case "greaterThanEqual":
                        opertor = "is greater than or equal to";
                        break;
                    case "includes":
                        opertor = "includes";
                        break;
                    case "lessThan":
                        opertor = "is less than";
                        break;
                    case "lessThanEqual":
                        opertor = "is less than or equal to";
                        break;
                    case "notEqualTo":
                        if (name == "Website")
                        {
                            opertor = "blocking type is not equal to";
                        }
                        else
                        {
                            opertor = "is not equal to";
                        }
                        break;
                    case "alertWordIsPresent":
                        opertor = "is present";
                        break;
                    case "attachmentIsPresent":
                        opertor = "is present";
                        break;
                    case "attachmentIsNotPresent":
                        opertor = "is not present";
                        break;
                    case "blockingHappened":
                        opertor = "blocking happened";
                        break;
                }
                // Value is appended after a space only when non-empty, so keystroke_alertword with
                // alertWordIsPresent and an empty Value gives "Alert Word is present", while
                // email_subject includes budget gives "Subject includes budget".
                retVal = retVal + string.Format("{0} {1}{2}", name, opertor, !string.IsNullOrEmpty(Value) ? " " + Value : string.Empty);
            }
            return retVal;
        }
    }
}
