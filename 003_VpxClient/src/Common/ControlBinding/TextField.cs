namespace VpxClient.Common.ControlBinding
{
#region Using Directives

    using System;

#endregion

    /// <summary>
    /// A data field holding a string.
    /// </summary>
    internal class TextField : IDataFieldImpl, ITextField
    {
#region Constructors

        public TextField()
        {
        }

        public TextField(string text)
        {
            mText = text;
        }

        public TextField(string text, object tag)
         : base(tag)
        {
            mText = text;
        }

#endregion

#region Public Properties

        /// <summary>
        /// Simply gets / sets our text.
        /// </summary>
        public string Text
        {
            get { return mText; }
            set
            {
                // String != compares by value, so assigning equal text raises no event. Null and
                // empty count as different.
                if (value != mText)
                {
                    mText = value;
                    base.Modified = true;
                    FireTextChanged();
                }
            }
        }

#endregion Public Properties

#region Events

        /// <summary>
        /// This event gets triggered whenever our text gets changed.
        /// </summary>
        public event EventHandler TextChanged;

        /// <summary>
        /// Raises our TextChanged Event
        /// </summary>
        private void FireTextChanged()
        {
            // Raise the TextChanged event
            EventHandler handler = TextChanged;
            // The handler is copied to a local so an unsubscribe between the check and the call
            // cannot leave it null.
            if (null != handler)
                handler(this, EventArgs.Empty);
        }

#endregion Events

#region Private Instance Properties

        /// <summary>
        /// The field starts empty rather than null, but the text constructors can still store null.
        /// </summary>
        private string mText = string.Empty;

#endregion Private Instance Properties
}
}
