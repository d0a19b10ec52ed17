/*
 * Plain classes that XmlSerializer reads a course document into: points, shapes with start and end
 * sections, optional effects and text fields.
 */
using System.Xml.Serialization;
using UnityEngine;

public class Point
{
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
    /// The section elements are named section_start and section_end, not after the fields.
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

/// <summary>
/// The course document players write; a missing points or shapes element reads as empty, a
/// missing effects element leaves effects null.
/// </summary>
[XmlRoot("course")]
public class CourseData
{
    public string name;
    public string graphic;
    public string music;
    [XmlArrayItem("point")]
    public Point[] points = new Point[0];
    [XmlArrayItem("shape")]
    public Shape[] shapes = new Shape[0];
    [XmlArrayItem("effect")]
    public EffectData[] effects;
    public string sign;

    public Point pointAtIndex(int i)
    {
        // Searches by the idx attribute, not by array position; the first match wins, and no match
        // returns null.
        return System.Array.Find(points, p => p.idx == i);
    }

    public Shape shapeAtIndex(int i)
    {
        return System.Array.Find(shapes, s => s.idx == i);
    }
}
