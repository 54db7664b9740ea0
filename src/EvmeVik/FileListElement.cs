/*
 * A clickable row in a file dialog list. Clicking it hands the stored data path back to the
 * dialog, which either opens it as a directory or selects it as a file.
 */
using UnityEngine;
using UnityEngine.UI;


namespace EvmeVik {
    public class FileListElement : MonoBehaviour {
        public Image icon;
        public Text elementName;
        public Text size;
        public FileDialog instance;
        public bool isFile = false;

        public string data;

        // Use this for initialization
        void Start () {
        
        }
	
        // Update is called once per frame
        void Update () {
        
        }

        /// <summary>
        /// isFile picks the route: false sends data to OpenDir, and true sends it to SelectFile.
        /// </summary>
        public void OnClick() {
            if (!isFile) {
                instance.OpenDir(data);
            } else {
                instance.SelectFile(data);
            }
        }
    }
}
