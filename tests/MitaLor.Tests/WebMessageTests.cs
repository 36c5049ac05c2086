using System;
using System.Collections.Generic;
using System.Linq;
using Priretia.Entities;
using Xunit;

namespace MitaLor.Tests
{
    /// <summary>
    /// Web messages: queueing (ins_WebMessagePending), a user's list with its state (sel_WebMessagesUser), display count,
    /// acknowledgement, answer and removal. Each test defines its own messages.
    /// </summary>
    public class WebMessageTests
    {
        private static string NewMessage(WebMessageType type, string title, int priority = 1)
        {
            string name = "msg-" + Guid.NewGuid().ToString("N");
            TestDb.Sql("INSERT INTO dbo.webmessage (webmessagename, title, description, message, priority, webmessagetypeid, webmessagetriggerid, webmessagestyleid, webmessagescheduleid) " +
                                "VALUES (@Name, @Title, 'about it', 'the text', @Priority, @Type, 1, 2, 1)",
                "@Name", name, "@Title", title, "@Priority", priority, "@Type", (int)type);
            return name;
        }

        private static int MessageId(string name)
        {
            return (int)TestDb.Sql("SELECT webmessageid FROM dbo.webmessage WHERE webmessagename = @Name", "@Name", name);
        }

        [Fact]
        public void PendingMessageIsShownCountedAcknowledgedAnsweredAndDeleted()
        {
            int userId = TestDb.NewUser(TestDb.NewAccount());
            string name = NewMessage(WebMessageType.User, "Welcome");
            WebMessage.InsertWebMessagePending(name, userId);
            WebMessage.InsertWebMessagePending(name, userId);

            WebMessageSettingEntity message = WebMessage.SelectUserMessageSettings(userId).Single();
            Assert.Equal(new object[] { "Welcome", "the text", (sbyte)1, WebMessageType.User, WebMessageStyle.Popup, userId, 0, DateTime.MinValue, DateTime.MinValue },
                new object[] { message.Message.Title, message.Message.Body, message.Message.Priority, message.Message.Type, message.Message.Style, message.Queue.ItemId,
                               message.State.DisplayCount, message.State.LastDisplayTimestamp, message.State.AgreementTimestamp });
            Assert.NotEqual(DateTime.MinValue, message.Queue.StartTimestamp);
            int stateId = message.State.WebMessageStateId;

            Assert.Equal(0, WebMessage.UpdateDisplayCount(stateId));
            Assert.Equal(0, WebMessage.UpdateDisplayCount(stateId));
            Assert.Equal(0, WebMessage.UpdateMessageAcknowledged(stateId));
            WebMessage.UpdateMessageAnswer(stateId, "<answer choice=\"yes\"/>");
            WebMessageSettingEntity shown = WebMessage.SelectUserMessageSettings(userId).Single();
            Assert.Equal(new object[] { stateId, 2 }, new object[] { shown.State.WebMessageStateId, shown.State.DisplayCount });
            Assert.NotEqual(DateTime.MinValue, shown.State.LastDisplayTimestamp);
            Assert.NotEqual(DateTime.MinValue, shown.State.AgreementTimestamp);
            Assert.Equal("<answer choice=\"yes\"/>", TestDb.Sql("SELECT answer::text FROM dbo.webmessagestate WHERE webmessagestateid = @Id", "@Id", stateId));

            Assert.Equal(0, WebMessage.DeleteWebMessage(MessageId(name), userId));
            Assert.Empty(WebMessage.SelectUserMessageSettings(userId));
            Assert.Equal(1, WebMessage.DeleteWebMessage(MessageId(name), userId));
        }

        [Fact]
        public void UnknownStateOrMessageOfAnotherTypeChangesNothing()
        {
            int userId = TestDb.NewUser(TestDb.NewAccount());
            WebMessage.InsertWebMessagePending(NewMessage(WebMessageType.Account, "Account-wide"), userId);
            WebMessage.InsertWebMessagePending("msg-missing-" + Guid.NewGuid().ToString("N"), userId);

            Assert.Empty(WebMessage.SelectUserMessageSettings(userId));
            Assert.Equal(1, WebMessage.UpdateDisplayCount(int.MaxValue));
            Assert.Equal(1, WebMessage.UpdateMessageAcknowledged(int.MaxValue));
        }

        [Fact]
        public void AccountMessagesReachEveryUserAndAnyUserMessagesStopOnceOneAcknowledges()
        {
            int accountId = TestDb.NewAccount();
            int first = TestDb.NewUser(accountId), second = TestDb.NewUser(accountId);
            int outsider = TestDb.NewUser(TestDb.NewAccount());
            string everyone = NewMessage(WebMessageType.Account, "Everyone", 1), anyone = NewMessage(WebMessageType.SingleAccountUser, "Anyone", 5);
            TestDb.Sql("INSERT INTO dbo.webmessagequeue (webmessageid, typeitemid) VALUES (@A, @Account), (@B, @Account)",
                "@A", MessageId(everyone), "@B", MessageId(anyone), "@Account", accountId);

            Func<int, List<string>> titles = userId => WebMessage.SelectUserMessageSettings(userId).Select(m => m.Message.Title).ToList();
            Assert.Equal(new[] { "Anyone", "Everyone" }, titles(first));
            Assert.Equal(new[] { "Anyone", "Everyone" }, titles(second));
            Assert.Empty(titles(outsider));

            WebMessage.UpdateMessageAcknowledged(WebMessage.SelectUserMessageSettings(first).First().State.WebMessageStateId);
            Assert.Equal(new[] { "Everyone" }, titles(first));
            Assert.Equal(new[] { "Everyone" }, titles(second));
        }
    }
}
