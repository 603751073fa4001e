// Replacement of UniRx: which point of the engine's frame a frame-counting operator counts at.
namespace UniRx
{
    public enum FrameCountType
    {
        Update,
        EndOfFrame,
    }
}
