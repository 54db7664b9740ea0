/*
 * Writes the InputField text to the path picked in a FileSelector and replaces any existing file
 * content.
 */
using UnityEngine;
using System.IO;
using UnityEngine.UI;

public class TextSaver : MonoBehaviour {
    public FileSelector selector;

    public InputField text;

    public void SaveText(string path) {
        File.WriteAllText(path, text.text);

        Debug.Log("[TextSaver] Text saved to " + path);
    }

    public void OnSaveClick() {
        SaveText(selector.result);
    }
}
