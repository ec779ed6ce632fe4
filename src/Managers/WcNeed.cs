    public class WcNeed : Need
    {
        // The pet is on the toilet. Nothing in the game sets it yet.
        public bool numberTwo;

        public void IncWCValue(float amount)
        {
            SetValue(value + amount);
        }
    }
