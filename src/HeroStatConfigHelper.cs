/// <summary>
/// Formation styles and front or back line placement.
/// </summary>
public enum FormationType
{
    Basic = 0,
    Balanced = 1,
    Offensive = 2,
    Defensive = 3,
    Common = 4
}

public enum FormationLineType
{
    FrontLine,
    BackLine
}
