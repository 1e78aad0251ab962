/*
 * Reads colour values from Saves/data.xml under the persistent data path, parsing the whole file
 * on every call and returning the int stored in the color{id} element.
 */
using UnityEngine;
using System.IO;
using System.Xml.Linq;

public static class ReadFile
{
    private static XElement GetPlayer(int slot)
    {
        XDocument xdoc = XDocument.Parse(File.ReadAllText(Application.persistentDataPath + "/Saves/data.xml"));
        return xdoc.Element("data");
    }

    public static int GetColor(int id)
    {
        XElement save = GetPlayer(id);
        return int.Parse(save.Element("colors").Element("color" + id).Value);
    }
}
