using System.Collections.Generic;

/// <summary>
/// Two despawn entries are the same when they name the same object id, whatever their times.
/// </summary>
public class DespawnResourcesNameComparer : IEqualityComparer<ResourceDespawed>
{
    public bool Equals(ResourceDespawed x, ResourceDespawed y)
    {
        if (ReferenceEquals(x, y))
            return true;
        if (x == null || y == null)
            return false;
        return x.id == y.id;
    }

    public int GetHashCode(ResourceDespawed obj)
    {
        return obj == null ? 0 : obj.id.GetHashCode();
    }
}
