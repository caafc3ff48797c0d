// Stand-in for the game server's entity, which the host hands in and which can't be had here.
// It has only the member that the hierarchy traversal reads.
namespace SourceSharp;

/// <summary>
/// A game server entity.
/// </summary>
public interface IEntity
{
    /// <summary>
    /// The entity's parent, or null at the top of the hierarchy.
    /// </summary>
    IEntity Parent { get; }
}
