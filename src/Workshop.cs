/*
 * Ties a workshop room to its crafting flow. Awake builds three helpers: the initializer lists
 * owned materials and craftable products, the billet manager holds the item being assembled, and
 * the craft processor advances the craft by moves and reports when the item is ready. A craft
 * normally goes LoadAllMaterialsAndAvailableProducts, StartCraft, UpdateBillet, then LaunchCraft
 * or AbortCraft. MoveToMain or MoveToSecret then sends the finished item away. Launch, abort and
 * each move refresh the warning icons of all workshops. The save hooks cover this object and its
 * craft processor.
 */
using System.Collections.Generic;
using UnityEngine;

public sealed class Workshop : MonoBehaviour, IMonoSerializable, IConnectedToMono
{
    [HashReference]
    public Room room;

    public ItemType[] materialsTypes;

    public ItemType[] productsTypes;

    public MaterialAttribute[] productAttributes;

    public Sprite background;

    public Sprite background_left;

    public Sprite background_right;

    public List<SkillData> requiredSkills;

    private ContainerUVCController materialsPanelController;

    private Item selectedProduct;

    private WorkshopInitializer initializer;

    [SerializedDirectly]
    private CraftProcessor craftProcessor;

    private BilletManager billetManager;

    public bool TEST_UpdateAfter;

    public int TEST_Moves;

    [SerializedDirectly]
    private int? _hash;

    [SerializedDirectly]
    private SerializationHashInfo interconnections;

    public Character owner => room.owner;

    public IList<Item> materialItems => initializer.materialItems;

    public IList<Item> productItems => initializer.productItems;

    public IList<Item> selectedMaterials => FindSelectedMaterials(materialsPanelController);

    public Item billet => billetManager.billet;

    public bool craftingInProcess => craftProcessor.craftingInProcess;

    public Item craftingItem => craftProcessor.billet;

    public bool itemIsReady => craftProcessor.itemIsReady;
    
    public int? hash
    {
        get
        {
            return _hash;
        }
        set
        {
            _hash = value;
        }
    }

    public void Awake()
    {
        if (initializer == null)
        {
            // Each helper is created only when absent, so an existing instance is kept. room must
            // already be set, because the craft processor receives it here.
            initializer = new WorkshopInitializer(this);
        }
        if (craftProcessor == null)
        {
            craftProcessor = new CraftProcessor(room);
        }
        if (billetManager == null)
        {
            billetManager = new BilletManager(this);
        }
    }

    public void UpdateAfterMoves(int moves)
    {
        craftProcessor.UpdateAfterMoves(moves);
    }

    public void LoadAllMaterialsAndAvailableProducts()
    {
        initializer.LoadAllMaterialsAndAvailableProducts();
    }

    public void DestroyInstantiatedPrefabs()
    {
        foreach (Item productItem in productItems)
        {
            // These are the instantiated product copies made by the initializer, not the prefabs
            // themselves.
            Destroy(productItem.gameObject);
        }
    }

    public void StartCraft(Item item, ContainerUVCController _materialsPanelController)
    {
        // The panel is stored for selectedMaterials, which reads it and so needs StartCraft to
        // have run first.
        materialsPanelController = _materialsPanelController;
        selectedProduct = item;
        billetManager.CreateBillet(selectedProduct);
        craftProcessor.Initialize(billetManager.billet);
    }

    public void AbortCraft()
    {
        craftProcessor.AbortCraft();
        selectedProduct = null;
        billetManager.DisposeBillet();
        AllWorkshops.instance.UpdateWarningIcons();
    }

    private IList<Item> FindSelectedMaterials(ContainerUVCController panel)
    {
        List<Item> selected = new List<Item>();
        foreach (Transform child in panel.transform)
        {
            SlotIcon slotIcon = child.GetComponent<SlotIcon>();
            // Every child of the panel must carry a SlotIcon, because slotIcon is read here
            // without a null check.
            if (slotIcon.selected)
            {
                selected.Add(slotIcon.item);
            }
        }
        return selected;
    }

    public void UpdateBillet(CountPanelsAggregator aggregator)
    {
        billetManager.UpdateBillet(aggregator);
    }

    public bool CheckContainer(Item item)
    {
        return true;
    }

    public void LaunchCraft()
    {
        // Materials leave their containers before the billet manager is reset and the processor is
        // launched.
        billetManager.RemoveMaterialsFromTheirContainers();
        billetManager.Reset();
        selectedProduct = null;
        craftProcessor.LaunchCraftProcess();
        AllWorkshops.instance.UpdateWarningIcons();
    }

    public bool MatchesForOwner()
    {
        // requiredSkills needs at least one entry, and only the first decides whether a
        // specialization is needed at all.
        if (!requiredSkills[0].hasSpecialization)
        {
            return true;
        }
        // A single specialization at skill 90 is accepted in place of the listed ones.
        if (owner.HasOneSpecialisationWithSkill90())
        {
            return true;
        }
        return owner.HasSpecialization(requiredSkills);
    }

    public void MoveToMain()
    {
        craftProcessor.MoveBilletTo(room.mainContainer);
        AllWorkshops.instance.UpdateWarningIcons();
    }

    public void MoveToSecret()
    {
        craftProcessor.MoveBilletTo(room.secret);
        AllWorkshops.instance.UpdateWarningIcons();
    }

    public bool MayBeUsedHere(Item item)
    {
        return SingleItemWorkshopSelector.MayBeUsedHere(this, item);
    }
    
    public void FormHash()
    {
        hash = GetInstanceID();
    }

    public IMonoMemento GetState()
    {
        return new SceneObjectMemento<Workshop>(this);
    }

    public void CreateInterconnections()
    {
        interconnections = new SerializationHashInfo(this);
        craftProcessor.CreateInterconnections();
    }

    public void SetInterconnections()
    {
        interconnections.RestoreFieldsTo(this);
        craftProcessor.SetInterconnections();
    }
}
