using SourceSharp;

namespace MODSharp.Entities;

/// <summary>
/// An <see cref="IEntity"/> of one of the extended entity types that the hierarchy lookups search for.
/// </summary>
public interface IExtendedEntity : IEntity
{
}
