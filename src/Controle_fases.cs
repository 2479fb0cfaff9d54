/*
 * Unlocks level-select buttons from saved progress. Start counts the '1' flags that CheackPoint
 * wrote, makes that many of the first four buttons interactable, and then wires each button to
 * load its scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Controle_fases : MonoBehaviour
{
    public Button[] btao;
    public CheackPoint CheackPoint;

    private void Awake()
    {
        // Includes inactive children, in hierarchy order. Start needs at least five: the first
        // four for levels and the fifth for the menu.
        btao = GetComponentsInChildren<Button>(true);
      
    }
    void Start()
    {
        int auxCheackPointsVisual = analisaCheackPoints();
        Debug.Log("salvo :" + auxCheackPointsVisual);
        // A count of 2 enables buttons 0 and 1; a count above 4 still enables only four.
        if (auxCheackPointsVisual >= 1)
        {
            btao[0].interactable = true;
        }
        if (auxCheackPointsVisual >= 2)
        {
            btao[1].interactable = true;
        }
        if (auxCheackPointsVisual >= 3)
        {
            btao[2].interactable = true;
        }
        if (auxCheackPointsVisual >= 4)
        {
            btao[3].interactable = true;
        }

        // Listeners go on all five buttons whether or not they are unlocked; a non-interactable
        // Unity UI button does not fire onClick, so locked levels cannot be entered.
        btao[0].onClick.AddListener(() => { click("escolha_basico_1"); });
        btao[1].onClick.AddListener(() => { click("escolha_basico_2"); });
        btao[2].onClick.AddListener(() => { click("escolha_basico_3"); });
        btao[3].onClick.AddListener(() => { click("escolha_basico_4"); });
        btao[4].onClick.AddListener(() => { click("menu");});
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void click(string nome)
    {
        SceneManager.LoadScene(nome);
    }

    private int analisaCheackPoints()
    {
        // Needs the CheackPoint reference to be assigned and its save file to exist, because
        // readFile reads the file directly.
        string salvo = CheackPoint.readFile();
        char[] analisecheackpoints = salvo.ToCharArray();
        int j = 0;
        for (int i = 0; i < analisecheackpoints.Length; i++)
        {
            if ( analisecheackpoints[i].Equals('1'))
            {
                j++;
            }
            
        }
        
        return j;
    }

}
