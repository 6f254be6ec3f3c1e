/*
 * Menu button on a GUITexture that swaps between normal, hover and pressed images and, on release,
 * either loads scene 1 or quits, depending on its object name.
 */
using UnityEngine;

public class BotaoMenu : MonoBehaviour
{
    public Texture2D normal;
    public Texture2D over;
    public Texture2D click;
    /// <summary>
    /// Set while pressed so hover and exit events leave the pressed image in place until release.
    /// </summary>
    private bool clicou = false;
    private AudioSource audioClick;
    //--------------------------------------------------------------------

    private void Start()
    {
        // An object named AudioClick with an AudioSource must be in the scene when Start runs.
        audioClick = GameObject.Find("AudioClick").GetComponent<AudioSource>();
    }
    //--------------------------------------------------------------------

    private void OnMouseOver()
    {
        if (!clicou)
            guiTexture.texture = over;
    }
    //--------------------------------------------------------------------

    private void OnMouseExit()
    {
        if (!clicou)
            guiTexture.texture = normal;
    }
    //--------------------------------------------------------------------

    private void OnMouseDown()
    {
        guiTexture.texture = click;
        clicou = true;
    }
    //--------------------------------------------------------------------
    private void OnMouseUp()
    {
        clicou = false;
        guiTexture.texture = normal;
        if (transform.name.StartsWith("BotaoJogar"))
            Application.LoadLevel(1);
        else
            Application.Quit();
        audioClick.Play();
    }
}
