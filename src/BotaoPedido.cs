/*
 * Order button on a GUITexture with the same three-image press feedback as the menu button; on
 * release it either loads scene 0 or calls Enviar on the ControlePlayer held by the object named
 * #Controle.
 */
using UnityEngine;

public class BotaoPedido : MonoBehaviour
{
    public Texture2D normal;
    public Texture2D over;
    public Texture2D click;
    private bool clicou = false;
    ControlePlayer controle;
    //--------------------------------------------------------------------

    private void Start()
    {
        // Looked up once, so #Controle with a ControlePlayer must be in the scene when Start runs.
        controle = GameObject.Find("#Controle").GetComponent<ControlePlayer>();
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
        if (transform.name == "BotaoCusto")
            Application.LoadLevel(0);
        else
            controle.Enviar();
    }
}
