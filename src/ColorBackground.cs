using UnityEngine;

/// <summary>
/// Attribute carrying editor display settings; only the type is set by the constructor, the rest
/// keep their field defaults.
/// </summary>
public class ColorBackground : PropertyAttribute {
	public ColorType type;
	public MaterialColor materialColor;
    public float spaceHeight; //space height in editor
    public float lineHeight; //height of color line
    public float lineWidth; //width of color box
    public Color lineColor = Color.red; //color of color box

    public ColorBackground(ColorType _type) {
        type = _type;
    }

    public enum ColorType {
        None,
        DebugOnly,
        ModelDependent,
        GUI,
        Susla
    }

    /// <summary>
    /// Order matters if values are stored serialized by index; append new colours at the end.
    /// </summary>
    public enum MaterialColor {
        None,
        RED, PINK, PURPLE, DEEP_PURPLE, INDIGO, BLUE, LIGHT_BLUE, CYAN, TEAL, GREEN, LIGHT_GREEN, LIME, YELLOW, AMBER, ORANGE, DEEP_ORANGE, BROWN, GREY, BLUE_GREY
    }
}
