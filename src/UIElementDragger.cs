using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class UIElementDragger : MonoBehaviour
{
    //---referencias
    public const string DRAGABLE_TAG = "UIDraggable";
    public bool emptySlot;
    public gerenciadorMG4 gerenciador;

    //**UI 
    [SerializeField]
    private bool dragging; //player está aarrastando item
    private Vector2 originalPosition;
    private Vector2 startPosition;
    private Transform objectToDrag; //a layout group currently being dragged
    private Image objectToDragImage;
    public Image imagemItem;

    private List<RaycastResult> hitObjects = new List<RaycastResult>();
    //------
    public int item = -1;

    private void Awake()
    {
        gerenciador = FindObjectOfType<gerenciadorMG4>();
        emptySlot = GetComponent<UIElementDragger>().emptySlot;
        imagemItem = GetComponent<Image>();
        startPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        //guarda posição quando player clica no item que esta arrastando
        if (Input.GetMouseButtonDown(0) && gerenciador.listaItensResposta.Count < 4)
        {
            objectToDrag = getDraggableTransformUnderMouse();
            if ((objectToDrag != null) && (!objectToDrag.gameObject.GetComponent<UIElementDragger>().emptySlot) && (item == objectToDrag.gameObject.GetComponent<UIElementDragger>().item))
            {
                dragging = true;
                //move the UI element to the front
                objectToDrag.SetAsLastSibling();
                originalPosition = objectToDrag.position;

                //disable the raycast blocker
                objectToDragImage = objectToDrag.GetComponent<Image>();
                objectToDragImage.raycastTarget = false;
                gerenciador.alimentoStartDrag(objectToDrag.gameObject.GetComponent<UIElementDragger>());

            }

        }
        if (dragging)
        {
            objectToDrag.position = Input.mousePosition; //arrasta
        }

        //player soltou o botão do mouse, troca posiçao
        if (Input.GetMouseButtonUp(0) && dragging && objectToDrag != null)
        {
            dragging = false;
            Transform target = getDraggableTransformUnderMouse();

            if (target != null)
            {
                objectToDrag.position = target.position;
                target.position = originalPosition;
            }
            else
            {
                objectToDrag.position = originalPosition;
            }
            //reabilita raycastblocker
            objectToDragImage.raycastTarget = true;
            gerenciador.updateListaItensSelecionados();
            foreach (sheetScript i in gerenciador.listaSheets)
            {
                i.updateColor();
            }
        }




    }

    GameObject getObjectsUnderMouse()
    {
        //pega todos os objetos na cena sob o mouse
        PointerEventData pointer = new PointerEventData(EventSystem.current);
        pointer.position = Input.mousePosition;
        EventSystem.current.RaycastAll(pointer, hitObjects);

        if (hitObjects.Count <= 0) return null;

        //percorre um por um os objetos na cena para verificar se tem a tag DRAGABLE_TAG
        foreach (RaycastResult i in hitObjects)
        {
            if (i.gameObject.tag == DRAGABLE_TAG)
            {
                return i.gameObject;
            }
        }
        return null;
    }
    //se o objeto do draggable tiver tag: UIDraggable retorna transform do gameobject
    Transform getDraggableTransformUnderMouse()
    {
        GameObject clickedObject = getObjectsUnderMouse();
        if (clickedObject != null && clickedObject.tag == DRAGABLE_TAG)
        {
            return clickedObject.transform;
        }

        return null;

    }
    public bool getDraggingStatus()
    {
        return dragging;
    }
    public void setImagem(int value)
    {
        item = value - 1;
        imagemItem.sprite = Resources.Load<Sprite>(value.ToString());
    }
    public void setStartPosition()
    {
        this.transform.position = startPosition;
    }
}
