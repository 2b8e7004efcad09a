/*
 * Vertical and horizontal text alignment choices; AlignmentConverter pairs one of each into a
 * ContentAlignment.
 */
namespace calravia.ixnonix.Entity2
{
    public enum TxtVAlign { Top, Middle, Bottom };
    public enum TxtOAlign { Left, Center, Right};
}
