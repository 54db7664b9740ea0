/*
 * Loads the image file chosen in a FileSelector, shows it as a sprite, and passes the texture and
 * path to the material receiver chosen by qualSkin. OnLoadClick resets status and imgLoaded and
 * starts the LoadImage coroutine. The coroutine stores the texture and sends the path. Update then
 * sends the stored texture on a later frame and sets status to 1. OnEnable resets the same state.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class ImageLoader : MonoBehaviour {
    public FileSelector selector;

    public Image img;
    public Texture2D imgLoaded;

    /// <summary>
    /// 0 means Update has not yet sent the loaded texture; 1 means it has.
    /// </summary>
    public int status = 0;

    /// <summary>
    /// Selects the receiver and must be one of skin, vidros, detalhes, carroceria, rodaFrente or
    /// rodaTras. With any other value the image still loads and shows, but nothing is sent.
    /// </summary>
    public string qualSkin;

    public GameObject eu;

    public IEnumerator LoadImage(string path) {
        WWW www = new WWW("file://" + path);
        yield return www;

        // On a load error the coroutine stops before imgLoaded is set, so Update sends nothing.
        if (!string.IsNullOrEmpty(www.error)) {
            yield break;
        }

        Texture2D texture = www.texture;

        imgLoaded = texture;

        // The pivot is centred at 100 pixels per unit, so a 200x100 image becomes a 2x1 unit
        // sprite.
        Sprite image = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f), 100);
        yield return image;

        img.sprite = image;
        Debug.Log("[ImageLoader] Loaded image from " + path);


        if (qualSkin == "skin") {

            // For skin only, Cor01 is called first when temCor is true at the current vehicle
            // index.
            ControlaGaragem cGaragem = GameObject.FindObjectOfType<ControlaGaragem>();
                if (cGaragem.temCor[cGaragem.veiculoAtual] == true)
                    {
                        GameObject.FindObjectOfType<ControlaGaragem>().Cor01();
                     }

            GameObject.FindObjectOfType<SendMaterial>().RecebeEnderecoSkin(path);
        }
        else if (qualSkin == "vidros")
        {
            GameObject.FindObjectOfType<SendMaterialVidros>().RecebeEnderecoSkin(path);
        }
        else if (qualSkin == "detalhes")
        {
            GameObject.FindObjectOfType<SendMaterialDetails>().RecebeEnderecoSkin(path);
        }
        else if (qualSkin == "carroceria")
        {
            GameObject.FindObjectOfType<SendMaterialCarroceria>().RecebeEnderecoSkin(path);
        }
        else if (qualSkin == "rodaFrente")
        {
            GameObject.FindObjectOfType<SendMaterialRodaFrente>().RecebeEnderecoSkin(path);
        }
        else if (qualSkin == "rodaTras")
        {
            GameObject.FindObjectOfType<SendMaterialRodaTras>().RecebeEnderecoSkin(path);
        }
    }
    void OnEnable() {

        status = 0;
        imgLoaded = null;
    }

    public void OnLoadClick() {
        status = 0;
        imgLoaded = null;

        StartCoroutine(LoadImage(selector.result));
    }

    public void BotaoFechar()
    {
        eu.SetActive(false);
    }

    void Update()
    {
        // The texture is sent once per load. After the send status stays 1 until OnLoadClick or
        // OnEnable resets it.
        if (status == 0 && imgLoaded != null)
        {
            if (qualSkin == "skin")
            {
                GameObject.FindObjectOfType<SendMaterial>().RecebeTextura(imgLoaded);
                status = 1;
            }
            else if (qualSkin == "vidros")
            {
                GameObject.FindObjectOfType<SendMaterialVidros>().RecebeTextura(imgLoaded);
                status = 1;
            }
            else if (qualSkin == "detalhes")
            {
                GameObject.FindObjectOfType<SendMaterialDetails>().RecebeTextura(imgLoaded);
                status = 1;
            }
            else if (qualSkin == "carroceria")
            {
                GameObject.FindObjectOfType<SendMaterialCarroceria>().RecebeTextura(imgLoaded);
                status = 1;
            }
            else if (qualSkin == "rodaFrente")
            {
                GameObject.FindObjectOfType<SendMaterialRodaFrente>().RecebeTextura(imgLoaded);
                status = 1;
            }
            else if (qualSkin == "rodaTras")
            {
                GameObject.FindObjectOfType<SendMaterialRodaTras>().RecebeTextura(imgLoaded);
                status = 1;
            }
        }

    }
}
