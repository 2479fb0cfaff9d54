/*
 * Marks a slot on the UI and finds which draggable item lies over it by raycasting at its own
 * position. It tints itself cverde when that item is filled and camarelo when it is an empty slot.
 * Answer sheets refresh sheetItem every frame, and gerenciadorMG4 uses getSheetItem to read the
 * answers.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class sheetScript : MonoBehaviour
{

    [SerializeField]
    public bool sheetResposta;
    public Color cverde;
    public Color camarelo;
    public UIElementDragger sheetItem;

    // Start is called before the first frame update
    void Start()
    {
        sheetItem = getSheetItem();
        cverde = new Color(166f / 255, 201f / 255, 86f / 255, 255f / 255);
        camarelo = new Color(189f / 255, 183f / 255, 107f / 255, 255f / 255);
        if (getSheetItem() != null)
        {
            updateColor();
        }
    }
    private void Update()
    {
        if (sheetResposta)
        {
            sheetItem = getSheetItem();
        }
    }
    public void updateColor()
    {
        // When no item is found, the color is left unchanged.
        if (getSheetItem() != null)
        {
            if (getSheetItem().emptySlot)
            {
                GetComponent<Image>().color = camarelo;

            }
            else
            {
                GetComponent<Image>().color = cverde;
            }
        }


    }

    public UIElementDragger getSheetItem()
    {
        List<RaycastResult> raycastResults = new List<RaycastResult>();
        PointerEventData pointer = new PointerEventData(EventSystem.current);
        pointer.position = transform.position;
        EventSystem.current.RaycastAll(pointer, raycastResults);
        if (raycastResults.Count > 0)
        {
            foreach (RaycastResult i in raycastResults)
            {
                // The item currently being dragged is skipped, so a sheet does not report the item
                // held under the cursor.
                if (i.gameObject.tag == UIElementDragger.DRAGABLE_TAG && !i.gameObject.GetComponent<UIElementDragger>().getDraggingStatus())
                {
                    return i.gameObject.GetComponent<UIElementDragger>();
                }
            }
        }
        return null;

    }
}
