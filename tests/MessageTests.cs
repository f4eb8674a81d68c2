using System.Collections.Generic;
using AppfabricAdministrator.Entities;
using Xunit;

namespace AppfabricAdministrator.Tests
{
    /// <summary>
    /// The status bar's message: MainWindow repaints it on PropertyChanged
    /// </summary>
    public class MessageTests
    {
        [Fact]
        public void SetMessage_RaisesPropertyChangedAndKeepsTheType()
        {
            Message message = new Message();
            List<string> raised = new List<string>();
            // Records the type at the moment the event fires, so a wrong order inside SetMessage
            // would show the previous call's type.
            message.PropertyChanged += (sender, e) => raised.Add(e.PropertyName + ":" + message.MessgageText + "|" + message.MessageType);

            message.SetMessage("Created cache orders.", MessageType.Success);
            message.SetMessage("No cache cluster is in use.", MessageType.Error);
            // With no type given, the default is Information.
            message.SetMessage("Connected.");

            // Named as the property that a bound view reads
            Assert.Equal(new[] { "MessgageText:Created cache orders.|Success", "MessgageText:No cache cluster is in use.|Error", "MessgageText:Connected.|Information" }, raised);
        }
    }
}
