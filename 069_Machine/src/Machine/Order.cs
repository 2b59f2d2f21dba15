/*
 * Holds a before string and an after string, both fixed at construction.
 */
namespace Machine
{
    public class Order
    {
        public Order(string before, string after)
        {
            this.Before = before;
            this.After = after;
        }
        public string Before { get; private set; }
        public string After { get; private set; }
    }
}
