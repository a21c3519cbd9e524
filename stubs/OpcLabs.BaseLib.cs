// Stand-in for the OpcLabs.BaseLib library, which no package serves here: the operation results and
// the Windows Forms helpers that the formatter uses.
using System;
using System.Windows.Forms;
using OpcLabs.BaseLib.OperationModel.Generic;

namespace OpcLabs.BaseLib.OperationModel
{
    /// <summary>
    /// The outcome of an operation; Exception is null when it succeeded.
    /// </summary>
    public class OperationResult
    {
        public OperationResult(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
    }

    public static class ValueResult
    {
        public static ValueResult<T> Success<T>(T value)
        {
            return new ValueResult<T>(value);
        }
    }
}

namespace OpcLabs.BaseLib.OperationModel.Generic
{
    /// <summary>
    /// A successful operation's outcome with its value.
    /// </summary>
    public class ValueResult<T> : OperationResult
    {
        public ValueResult(T value) : base(null)
        {
            Value = value;
        }

        public T Value { get; }
    }
}

namespace OpcLabs.BaseLib.Forms.Common
{
    public static class ErrorBox
    {
        /// <summary>
        /// Shows the text and the exception's message in a modal box owned by the given window.
        /// </summary>
        public static void ShowException(IWin32Window owner, string text, Exception exception)
        {
            MessageBox.Show(owner, text + Environment.NewLine + Environment.NewLine + exception.Message, text,
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    public class TabControl2 : TabControl
    {
    }

    public class TabPage2 : TabPage
    {
    }
}
