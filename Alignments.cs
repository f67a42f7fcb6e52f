using UnityEngine;


/// <summary>
/// These are plain alignment choices; Left, Right and Center take the default values 0, 1 and 2.
/// </summary>
public enum HorizontalAlignments
{
    Left, /*!< Horizontal left alignment. */
    Right, /*!< Horizontal right alignment. */
    Center /*!< Horizontal center alignment. */
}

public enum VerticalAlignments
{
    Top, /*!< Vertical top alignment. */
    Bottom, /*!< Vertical bottom alignment. */
    Center /*!< Vertical center alignment. */
}
