/*
 * Holds a pin's grid position, code and flags, plus an optional PinSource link. A pin without a
 * link counts as a source itself, and Invert only flips a linked one.
 */
namespace iSetupCom
{
    class Pin
    {
        public int Column;
        public int Row;
        public int Code;
        public bool isFixed;
        public bool isNoise;
        public PinSource source;

        public Pin(int c, int l, bool _isFixed, int ic)
        {
            this.Column = c;
            this.Row = l;
            this.Code = ic;
            this.isFixed = _isFixed;
            this.isNoise = false;
            this.source = null;
        }

        public void Link(PinSource _source)
        {
            // Stores a copy, so later Invert calls on this pin leave the caller's PinSource
            // unchanged.
            this.source = new PinSource(_source);
        }

        public bool IsSource()
        {
            return this.source == null;
        }

        public void Invert()
        {
            if (this.source != null)
            {
                this.source.Invert();
            }
        }
    }
}
