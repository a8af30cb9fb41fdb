using System;

namespace ESSMobile.Components.TimeCards.Classes
{
    /// <summary>
    /// The time card an acknowledgement dialog was closed for, and the comment written in it.
    /// </summary>
    public class AcknowledgementEventArgs : EventArgs
    {
        public TimeCardItemData TimeCard { get; set; }

        public string Comment { get; set; }
    }
}
