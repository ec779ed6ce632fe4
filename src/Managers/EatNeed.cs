    /// <summary>
    /// Raises the eat need by an amount, which SetValue clamps to 0 to 100.
    /// </summary>
    public class EatNeed : Need
    {
        public void IncEatValue(int amount)
        {
            SetValue(value + amount);
        }
    }
