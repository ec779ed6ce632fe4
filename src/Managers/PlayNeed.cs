    public class PlayNeed : Need
    {
        /// <summary>
        /// One point a call; stroking calls it every frame.
        /// </summary>
        public void IncPlayValue()
        {
            SetValue(value + 1);
        }
    }
