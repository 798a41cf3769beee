/// <summary>
/// Ten route values; the level select gives level i value i - 1.
/// </summary>
public enum HorsePaths
{
    path1,
    path2,
    path3,
    path4,
    path5,
    path6,
    path7,
    path8,
    path9,
    path10
}
