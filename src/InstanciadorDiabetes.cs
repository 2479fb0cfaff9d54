/*
 * Holds a list of objects and activates them on demand. ativarDiabete turns on, in list order, up
 * to cont of them that are inactive and were never activated before.
 */
using System.Collections.Generic;
using UnityEngine;

public class InstanciadorDiabetes : MonoBehaviour
{
    public List<GameObject> diabetes;
    public float kcal;
    public bool[] diabetesVisitadas;
    public bool check = true;
    // Start is called before the first frame update
    void Start()
    {

        // One flag per list entry marks that the entry was activated here. This keeps
        // ativarDiabete from activating an entry twice, even after it is disabled again.
        diabetesVisitadas = new bool[diabetes.Count];
        for (int i = 0; i < diabetes.Count; i++)
        {
            diabetesVisitadas[i] = false;
        }

    }

    public void ativarDiabete(int cont)
    {
        int cont2 = 0;
        for (int i = 0; i < diabetes.Count; i++)
        {
            if (!diabetes[i].activeInHierarchy && cont2 < cont && !diabetesVisitadas[i])
            {
                diabetes[i].SetActive(true);
                diabetesVisitadas[i] = true;
                cont2++;
            }
        }


    }

}
