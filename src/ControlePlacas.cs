/*
 * Runs a step-by-step tutorial of signs keyed by estado. Each Update handles the current state: it
 * shows that state's sign, may freeze the player through playerCanMove, and advances estado when
 * Return is released or when a public flag (playerCanMove or coletouAgua) becomes true. State 0
 * pages through a list of signs, and values of estado with no case do nothing here. A button skips
 * straight to the plat1 scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ControlePlacas : MonoBehaviour
{
    public List<GameObject> placasTutorial0;
    public GameObject placasTutorial1;
    public GameObject placastutorial2;
    public GameObject placastutorial3;
    public GameObject placastutorial4;
    public GameObject placastutorial5;

    public bool playerCanMove;
    public bool coletouAgua;
    public int estado;
    public Button buttonPularTutorial;

    // Start is called before the first frame update
    void Start()
    {
        // Only the first list entry is turned on here; the others stay as they are until
        // showPlacas reveals them one at a time.
        placasTutorial0[0].SetActive(true);
        buttonPularTutorial.onClick.AddListener(sair);
    }

    // Esconde a placa atual e mostra a proxima da lista
    private void showPlacas(List<GameObject> placas)
    {
        // Pops the front sign. When it was the last one, the list ends up empty, and case 0 of
        // Update reads that as the end of the first stage.
        if (placas.Count == 1)
        {
            Debug.Log("uau");
            placas[0].SetActive(false);
            placas.RemoveAt(0);
        }
        else
        {
            placas[0].SetActive(false);
            placas.RemoveAt(0);
            placas[0].SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        switch (estado)
        {
            case 0:
                // GetKeyUp fires once per release, so each Return press advances exactly one sign.
                // An empty list moves estado to 1 and lets the player move.
                if (Input.GetKeyUp(KeyCode.Return) && placasTutorial0.Count>0)
                {
                    showPlacas(placasTutorial0);

                }
                else if( placasTutorial0.Count == 0)
                {
                    estado++;
                    playerCanMove = true;
                }
                break;
            case 2:
                // Shows the sign and freezes the player on the first pass. The sign closes only
                // once playerCanMove turns true again; that flag is public, and nothing in this
                // state sets it back.
                if (!placasTutorial1.activeInHierarchy) {
                    placasTutorial1.SetActive(true);
                    playerCanMove = false;
                }
                else if (playerCanMove) {
                    placasTutorial1.SetActive(false);
                    estado++;
                }
                break;
            case 3:
                // Waits for coletouAgua without freezing the player, so the player can still move
                // while the sign is up.
                if (!placastutorial2.activeInHierarchy)
                {
                    placastutorial2.SetActive(true);

                }
                else if (coletouAgua)
                {
                    placastutorial2.SetActive(false);
                    estado++;
                }
                break;
            case 4:
                // States 4, 6 and 8 share one pattern: show the sign and freeze the player, then
                // on Return hide it, unfreeze, and step estado to an odd value that has no case
                // here.
                if (!placastutorial3.activeInHierarchy)
                {
                    placastutorial3.SetActive(true);
                    playerCanMove = false;
                }
                else if (Input.GetKeyUp(KeyCode.Return))
                {
                    placastutorial3.SetActive(false);
                    estado++;
                    playerCanMove = true;
                }
                break;
                
                
            case 6:
                if (!placastutorial4.activeInHierarchy)
                {
                    placastutorial4.SetActive(true);
                    playerCanMove = false;
                }
                else if (Input.GetKeyUp(KeyCode.Return))
                {
                    placastutorial4.SetActive(false);
                    estado++;
                    playerCanMove = true;
                }
                break;

            case 8:
                if (!placastutorial5.activeInHierarchy)
                {
                    placastutorial5.SetActive(true);
                    playerCanMove = false;
                }
                else if (Input.GetKeyUp(KeyCode.Return))
                {
                    placastutorial5.SetActive(false);
                    estado++;
                    playerCanMove = true;
                }
                break;

        }
    }
    private void sair()
    {
        SceneManager.LoadScene("plat1");
    }
}
