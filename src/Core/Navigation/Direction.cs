namespace Mage.Core.Navigation
{
    /// <summary>
    /// Шаг пути на одну из четырёх сторон; None для пары несмежных тайлов.
    /// </summary>
    internal enum Direction
    {
        None,
        Up,
        Right,
        Down,
        Left
    }
}
