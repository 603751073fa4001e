// Replacement of UniRx: Unit, the value of a sequence that tells only that something happened.
namespace UniRx
{
    public struct Unit
    {
        public static readonly Unit Default = new Unit();

        public override string ToString()
        {
            return "()";
        }
    }
}
