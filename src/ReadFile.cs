using UnityEngine;
using System.IO;
using System.Xml.Linq;

public static class ReadFile
{
    private static XElement GetPlayer(int slot)
    {
        // Always reads one fixed file; slot is ignored, and a missing file or bad XML throws.
        XDocument xdoc = XDocument.Parse(File.ReadAllText(Application.persistentDataPath + "/Saves/data.xml"));
        XElement save = xdoc.Element("data");
        return save;
    }

    public static int GetColor(int id)
    {
        XElement save = GetPlayer(id);
        // Throws if the colorN element is missing or its text is not an integer.
        int p = int.Parse(save.Element("colors").Element("color" + id).Value);
        return p;
    }
}
