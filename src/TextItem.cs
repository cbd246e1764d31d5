/*
 * Holds the viewed state of texts as XML. TextItem pairs an id with a viewed flag, both stored as
 * attributes. TextElements keeps an array of them, written as Text elements under a Texts element.
 * The array is written to a file with Save and read back from a file or a string with
 * XmlSerializer. Both readers set XmlResolver to null, so no external resources are fetched while
 * parsing.
 */
using System;
using UnityEngine;
using System.Xml.Serialization;

/*
 * Used to save the texts that have been seen
 */
[System.Serializable]
public struct TextItem
{
	[XmlAttribute("id")]
	public int id;
	[XmlAttribute("viewed")]
	public bool viewed;
	
	public TextItem(int _id,bool _viewed)
	{
		id = _id;
		viewed = _viewed;
	}

}

/*
 * Used to save the viewed texts
 */
public class TextElements
{
	[XmlArray("Texts")]
	[XmlArrayItem("Text")]
	public TextItem[] Texts;
	
	public TextElements()
	{
		// The parameterless constructor, which XmlSerializer uses, starts with totalTexts default
		// entries: id 0, not viewed.
		Texts = new TextItem[WigoGame.totalTexts];
	}
	
	public TextElements(int _tot)
	{
		// Entries start at their defaults: id 0, not viewed. A negative count throws.
		Texts = new TextItem[_tot];
	}
	
	private void initializeTexts(int _tot)
	{
		for (int i=0;i<_tot;i++)
           	Texts[i] = new TextItem();
	}
	
    public void Save(string _path)
    {
        var serializer = new System.Xml.Serialization.XmlSerializer(typeof(TextElements));
        // FileMode.Create overwrites any existing file at the path.
        using(var stream = new System.IO.FileStream(_path, System.IO.FileMode.Create))
        {
            serializer.Serialize(stream, this);
        }
    }
 
    public static TextElements Load(string _path) 
    {
        var serializer = new System.Xml.Serialization.XmlSerializer(typeof(TextElements));
        var settings = new System.Xml.XmlReaderSettings();
        settings.XmlResolver = null;
        // FileMode.Open throws when the file does not exist. The "as" cast yields null if the
        // result is not a TextElements.
        using(var stream = new System.IO.FileStream(_path, System.IO.FileMode.Open))
        using(var reader = System.Xml.XmlReader.Create(stream, settings))
        {
            return serializer.Deserialize(reader) as TextElements;
        }
    }
 
    // Load texts elements from a text string
    public static TextElements LoadFromText(string _text) 
    {
        var serializer = new System.Xml.Serialization.XmlSerializer(typeof(TextElements));
        var settings = new System.Xml.XmlReaderSettings();
        settings.XmlResolver = null;
        using(var reader = System.Xml.XmlReader.Create(new System.IO.StringReader(_text), settings))
        {
            return serializer.Deserialize(reader) as TextElements;
        }
    }
	
	public void modifyText(int _idx,int _id,bool _viewed)
	{
		// TextItem is a struct, but indexing an array yields the stored element itself, so these
		// writes change the array in place. An index outside Texts throws
		// IndexOutOfRangeException.
		Texts[_idx].id = _id;
		Texts[_idx].viewed = _viewed;
	}
}
