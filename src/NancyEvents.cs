using System;

namespace Small_DisplayTS
{
    public class NancyEvents : EventArgs      //your new events class - this one just gives new data
    {
        public event EventHandler NewDataArrived;

        private string _myData = "";
        public string MyData
        {
            get
            {
                return _myData;
            }
            set
            {
                // Null throws here. Every other assignment raises NewDataArrived, even an
                // unchanged value.
                _myData = value.ToString();

                NewDataArrived?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
