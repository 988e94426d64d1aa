/*
 * Pairs a source name with an inversion flag. The copy constructor duplicates both fields, Invert
 * toggles the flag, and IsEqual needs both the name and the flag to match.
 */
namespace iSetupCom
{
    class PinSource
    {
        public string source;
        public bool invert;

        public PinSource(PinSource pin)
        {
            this.source = pin.source;
            this.invert = pin.invert;
        }

        public PinSource(string _source, bool _invert)
        {
            this.source = _source;
            this.invert = _invert;
        }

        public void Invert()
        {
            this.invert = !this.invert;
        }


        public bool IsEqual(PinSource pin)
        {
            return (this.source == pin.source) && (this.invert == pin.invert);
        }
    }
}
