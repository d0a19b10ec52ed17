using System.Xml.Serialization;
using UnityEngine;

public class Point
{
    /// <summary>
    /// Read as an XML attribute; the other fields are child elements.
    /// </summary>
    [XmlAttribute]
    public int idx;
    public float x;
    public float y;
    public float z;
    public float r;
}

public class Shape
{
    [XmlAttribute]
    public int idx;
    public string type;
    /// <summary>
    /// Mapped to the section_start and section_end elements, not the field names.
    /// </summary>
    [XmlElement("section_start")]
    public Section start;
    [XmlElement("section_end")]
    public Section end;
}

public class Section
{
    public float width;
    public float height;
    public float dent;
}

public class EffectData
{
    public string type;
    public float position;
    public string location;
    public float size;
}
