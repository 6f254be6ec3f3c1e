/*
 * Draws a read-only status panel for one of four named stages, picking the stage by the
 * GameObject's name and reading demand, stock, stock limit and total cost from static fields of
 * GerenciadorGlobal. Each stage gets a 200 by 150 panel pinned to its own screen corner, so four
 * objects named Bar, Atacadista, Distribuidor and Fabrica together fill all four corners. Values
 * are read again on every GUI pass, so each panel shows whatever GerenciadorGlobal holds at that
 * moment.
 */
using UnityEngine;

public class AcompanhamentoGUI : MonoBehaviour
{
    //--------------------------------------------------------------------

    private void OnGUI()
    {
        // The name must match a case exactly, letter case included; any other name falls to
        // default and draws nothing.
        switch (transform.name)
        {
            case "Bar":
                // Group offsets are screen pixels from the top-left, so this places the panel
                // flush with the bottom-left corner, e.g. at 1920x1080 it starts at (0, 930);
                // controls inside use coordinates relative to the group.
                GUI.BeginGroup(new Rect(0, Screen.height - 150, 200, 150));
                GUI.Box(new Rect(0, 0, 200, 150), transform.name);
                GUI.Label(new Rect(25, 50, 70, 20), "Demanda:");
                // The string TextField returns is discarded, so anything typed is replaced by the
                // current GerenciadorGlobal value on the next pass and the field only displays.
                GUI.TextField(new Rect(105, 50, 70, 20), GerenciadorGlobal.DemandaBar.ToString());
                GUI.Label(new Rect(25, 80, 70, 20), "Estoque:");
                // Shown as stock over limit, e.g. 12/40.
                GUI.TextField(new Rect(105, 80, 70, 20), GerenciadorGlobal.EstoqueBar + "/" + GerenciadorGlobal.LimiteBar);
                GUI.Label(new Rect(25, 110, 70, 20), "Custo Total:");
                GUI.TextField(new Rect(105, 110, 70, 20), GerenciadorGlobal.CustoBar.ToString());
                GUI.EndGroup();
                break;
            case "Atacadista":
                GUI.BeginGroup(new Rect(0, 0, 200, 150));
                GUI.Box(new Rect(0, 0, 200, 150), transform.name);
                GUI.Label(new Rect(25, 50, 70, 20), "Demanda:");
                GUI.TextField(new Rect(105, 50, 70, 20), GerenciadorGlobal.DemandaAtacadista.ToString());
                GUI.Label(new Rect(25, 80, 70, 20), "Estoque:");
                GUI.TextField(new Rect(105, 80, 70, 20), GerenciadorGlobal.EstoqueAtacadista + "/" + GerenciadorGlobal.LimiteAtacadista);
                GUI.Label(new Rect(25, 110, 70, 20), "Custo Total:");
                GUI.TextField(new Rect(105, 110, 70, 20), GerenciadorGlobal.CustoAtacadista.ToString());
                GUI.EndGroup();
                break;
            case "Distribuidor":
                // Top-right corner: at 1920 pixels wide the group starts at x 1720.
                GUI.BeginGroup(new Rect(Screen.width - 200, 0, 200, 150));
                GUI.Box(new Rect(0, 0, 200, 150), transform.name);
                GUI.Label(new Rect(25, 50, 70, 20), "Demanda:");
                GUI.TextField(new Rect(105, 50, 70, 20), GerenciadorGlobal.DemandaDistribuidor.ToString());
                GUI.Label(new Rect(25, 80, 70, 20), "Estoque:");
                GUI.TextField(new Rect(105, 80, 70, 20), GerenciadorGlobal.EstoqueDistribuidor + "/" + GerenciadorGlobal.LimiteDistribuidor);
                GUI.Label(new Rect(25, 110, 70, 20), "Custo Total:");
                GUI.TextField(new Rect(105, 110, 70, 20), GerenciadorGlobal.CustoDistribuidor.ToString());
                GUI.EndGroup();
                break;
            case "Fabrica":
                // Bottom-right corner, offset on both axes, e.g. (1720, 930) at 1920x1080.
                GUI.BeginGroup(new Rect(Screen.width - 200, Screen.height - 150, 200, 150));
                GUI.Box(new Rect(0, 0, 200, 150), transform.name);
                GUI.Label(new Rect(25, 50, 70, 20), "Demanda:");
                GUI.TextField(new Rect(105, 50, 70, 20), GerenciadorGlobal.DemandaFabrica.ToString());
                GUI.Label(new Rect(25, 80, 70, 20), "Estoque:");
                GUI.TextField(new Rect(105, 80, 70, 20), GerenciadorGlobal.EstoqueFabrica + "/" + GerenciadorGlobal.LimiteFabrica);
                GUI.Label(new Rect(25, 110, 70, 20), "Custo Total:");
                GUI.TextField(new Rect(105, 110, 70, 20), GerenciadorGlobal.CustoFabrica.ToString());
                GUI.EndGroup();
                break;
            default:
                break;
        }
    }
}
