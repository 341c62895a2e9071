using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using I2.Loc;
using Inventory.UI;
using Library.UI;
using Synthesis.Recipes;
using Synthesis.Recipes.CraftingAbilities;
using Synthesis.Recipes.CraftingAbilities.UI;
using Synthesis.Recipes.UI;
using Synthesis.Testing;
using UnityEngine;
using UnityEngine.UI;

namespace Synthesis.Example
{
    /// <summary>
    /// Builds the synthesis scene and its prefabs from the module's classes, joined as their fields say:
    /// what Unity would load from the scene and prefab files. The game data gives the assets' names.
    /// </summary>
    public class SynthesisScene
    {
        private readonly GameData data;

        public SynthesisScene(GameData data)
        {
            this.data = data;
        }

        public GameObject Build()
        {
            GameObject canvas = new GameObject("Canvas");
            JsonElement scene = data.Scene;
            data.SetFields(Node<DummyCraftingLevelCharacter>("DummyCraftingLevelCharacter", canvas.transform), scene.GetProperty("DummyCraftingLevelCharacter"));

            RecipeSelectUI select = Node<RecipeSelectUI>("RecipeSelect", canvas.transform);
            Node("Screens", select.transform);
            ToggleGroup categories = Node<ToggleGroup>("Categories", select.transform);
            List<Toggle> toggles = new List<Toggle>();
            foreach (JsonElement fields in scene.GetProperty("RecipeCategoryToggles").EnumerateArray())
            {
                Toggle toggle = Node<Toggle>("Category", categories.transform);
                toggle.group = categories;
                toggle.isOn = fields.TryGetProperty("startsOn", out JsonElement startsOn) && startsOn.GetBoolean();
                data.SetFields(toggle.gameObject.AddComponent<RecipeCategoryToggle>(), fields);
                Label(toggle.gameObject).GetComponent<Localize>().Term = ((RecipeRequirement)data.Asset(fields.GetProperty("category").GetString())).DescriptionKey;
                toggles.Add(toggle);
            }
            Transform list = Node("Recipes", select.transform).transform;

            RecipeViewer viewer = Node<RecipeViewer>("RecipeViewer", select.transform);
            Transform view = viewer.transform;
            GameData.Set(viewer, new { quantityField = Label("Quantity", view), itemDetailUI = Detail("Result", view), ingredientRequirements = Enumerable.Range(0, 3).Select(i => Requirement(view)).ToList() });

            GameObject row = new GameObject("Recipe");
            row.AddComponent<Button>();
            row.AddComponent<OnHoverGeneric>();
            GameData.Set(row.AddComponent<RecipeSelectElementUI>(), new { NameField = Label(row), QuantityField = Label("Quantity", row.transform), CraftableIcon = Icon("CraftableIcon", row.transform), CannotCraftIcon = Icon("CannotCraftIcon", row.transform), OneStepRemovedCraftable = Icon("OneStepRemovedCraftable", row.transform) });

            GameData.Set(select, new { recipes = data.Asset(scene.GetProperty("RecipeSelectUI").GetProperty("recipes").GetString()), elementPrefab = row, listParent = list, defaultMenu = toggles[0], IngredientSelectUI = IngredientSelection(), viewer });
            return canvas;
        }

        private GameObject IngredientSelection()
        {
            IngredientSelectionUI selection = new GameObject("IngredientSelection").AddComponent<IngredientSelectionUI>();
            Transform parent = selection.transform;
            ToggleGroup group = Node<ToggleGroup>("Requirements", parent);
            List<IngredientRequirementToggle> toggles = new List<IngredientRequirementToggle>();
            for (int i = 0; i < 3; i++)
            {
                IngredientRequirementToggle requirement = Node<IngredientRequirementToggle>("Requirement", group.transform);
                Toggle toggle = Node<Toggle>("Toggle", requirement.transform);
                toggle.group = group;
                toggle.isOn = i == 0;
                GameData.Set(requirement, new { requirementText = Label(toggle.gameObject), requirementImage = Icon("Icon", requirement.transform) });
                toggles.Add(requirement);
            }
            SearchBar searchBar = Node<SearchBar>("Search", parent);
            GameData.Set(searchBar, new { inputField = searchBar.gameObject.AddComponent<InputField>() });
            GameData.Set(selection, new { toggles, targetItemPreview = Preview(parent), ingredientDetail = Detail("Detail", parent), searchBar, ingredientElementParent = Node("Ingredients", parent).transform, ingredientListElementPrefab = IngredientRow(), craftingSynergyUI = CraftingSynergy() });
            return selection.gameObject;
        }

        private GameObject CraftingSynergy()
        {
            CraftingSynergyUI synergy = new GameObject("CraftingSynergy").AddComponent<CraftingSynergyUI>();
            Transform parent = synergy.transform;
            Text itemCostField = Label("ItemCost", parent);
            Transform ingredients = Node("Ingredients", parent).transform;
            SynthesisItemPreviewUI previewUI = Preview(parent);

            IngredientElementForSynergy ingredient = new GameObject("Ingredient").AddComponent<IngredientElementForSynergy>();
            ingredient.gameObject.AddComponent<Button>();
            GameData.Set(ingredient, new { itemIcon = ingredient.gameObject.AddComponent<Image>(), itemCostField = Label("ItemCost", ingredient.transform), traitNameFields = Enumerable.Range(0, 3).Select(i => Label("Trait", ingredient.transform)).ToList() });

            CraftingAbilityUI abilityUI = Node<CraftingAbilityUI>("Abilities", parent);
            GameObject abilities = Node("AbilityObjects", abilityUI.transform);
            Transform extra = Node("Extra", parent).transform;
            foreach (JsonElement entry in data.Scene.GetProperty("CraftingAbilities").EnumerateArray())
            {
                CraftingAbility ability = (CraftingAbility)abilities.AddComponent(GameData.FindType(entry.GetProperty("type").GetString()));
                data.SetFields(ability, entry.GetProperty("fields"));
                if (ability is InheritInherentAbility)
                    GameData.Set(ability, new { extraIngedientSelectionUIPrefab = ExtraIngredientSelection(), parentForNewUI = extra, inherentSelectUI = Detail("InheritTrait", null).gameObject });
            }
            CraftingAbilityElement element = new GameObject("Ability").AddComponent<CraftingAbilityElement>();
            Transform elementParent = element.transform;
            GameData.Set(element, new { nameField = Label(element.gameObject), descriptionField = Label("Description", elementParent), costField = Label("Cost", elementParent), button = element.gameObject.AddComponent<Button>(), selectedIcon = Icon("selectedIcon", elementParent, false) });
            GameData.Set(abilityUI, new { craftingAbilityMonoBehaviourParent = abilities.transform, craftingAbilityElement = element.gameObject, craftingAbilityParent = Node("AbilityList", abilityUI.transform).transform });

            GameData.Set(synergy, new { ingredientElementParent = ingredients, ingredientElementPrefab = ingredient.gameObject, itemCostField, previewUI, abilityUI, traitUIPrefab = TraitSelection() });
            return synergy.gameObject;
        }

        private GameObject ExtraIngredientSelection()
        {
            ExtraIngredientSelectionUI selection = new GameObject("ExtraIngredientSelection").AddComponent<ExtraIngredientSelectionUI>();
            Transform parent = selection.transform;
            InputField searchBar = Node<InputField>("Search", parent);
            searchBar.text = "Search...";
            GameData.Set(selection, new { searchBar, ingredientElementParent = Node("Ingredients", parent).transform, ingredientListElementPrefab = IngredientRow(), detailUI = Detail("Detail", parent) });
            return selection.gameObject;
        }

        private GameObject TraitSelection()
        {
            TraitUI traitUI = new GameObject("TraitSelection").AddComponent<TraitUI>();
            Transform parent = traitUI.transform;
            FinalResultUI result = new GameObject("FinalResult").AddComponent<FinalResultUI>();
            GameData.Set(result, new { detailUI = Detail("Item", result.transform) });
            GameData.Set(traitUI, new { traitDescriptionField = Label("Description", parent), traitElementParent = Node("Traits", parent).transform, traitElementPrefab = TraitElement("Trait", null, true).gameObject, detailUI = Detail("Result", parent), completedItemUIPrefab = result.gameObject });
            return traitUI.gameObject;
        }

        private GameObject IngredientRow()
        {
            InventoryItemElement row = new GameObject("Ingredient").AddComponent<InventoryItemElement>();
            GameData.Set(row, new { nameField = Label(row.gameObject), qualityField = Label("Quality", row.transform), button = row.gameObject.AddComponent<Button>(), selectedIcon = Icon("selectedIcon", row.transform, false) });
            return row.gameObject;
        }

        private static IngredientRequirementUI Requirement(Transform parent)
        {
            IngredientRequirementUI requirement = Node<IngredientRequirementUI>("Requirement", parent);
            GameData.Set(requirement, new { ingredientNameField = Label(requirement.gameObject), ingredientIcon = Icon("Icon", requirement.transform), quantityField = Label("Quantity", requirement.transform), notEnoughIngredientIcon = Icon("notEnoughIngredientIcon", requirement.transform, false) });
            return requirement;
        }

        private static SynthesisItemPreviewUI Preview(Transform parent)
        {
            SynthesisItemPreviewUI preview = Node<SynthesisItemPreviewUI>("Preview", parent);
            Transform previewParent = preview.transform;
            GameData.Set(preview, new { qualityField = Label("Quality", previewParent), redAmountField = Label("Red", previewParent), blueAmountField = Label("Blue", previewParent), yellowAmountField = Label("Yellow", previewParent), purpleAmountField = Label("Purple", previewParent), itemInherentElements = Enumerable.Range(0, 2).Select(i => InherentBar(previewParent)).ToList() });
            return preview;
        }

        private static SynthesisItemInherentElement InherentBar(Transform parent)
        {
            SynthesisItemInherentElement element = Node<SynthesisItemInherentElement>("InherentTrait", parent);
            Transform elementParent = element.transform;
            List<Color> barColors = new List<Color> { new Color(1, 0, 0), new Color(0, 0, 1), new Color(1, 1, 0), new Color(0.5f, 0, 0.5f) };
            GameData.Set(element, new { BarColors = barColors, bar = Icon("Bar", elementParent), markerPrefab = Icon("Marker", null).gameObject, currentValueField = Label("Current", elementParent), nextValueField = Label("Next", elementParent), currentTraitField = Label("Trait", elementParent) });
            return element;
        }

        private static ItemDetailUI Detail(string name, Transform parent)
        {
            ItemDetailUI detail = Node<ItemDetailUI>(name, parent);
            Transform detailParent = detail.transform;
            GameData.Set(detail, new { nameField = Label("Name", detailParent), qualityField = Label("Quality", detailParent), costField = Label("Cost", detailParent), craftingValueField = Label("CraftingValue", detailParent), colorsField = Label("Colors", detailParent), traitElements = Enumerable.Range(0, 4).Select(i => TraitElement("Trait", detailParent, false)).ToList(), inherentTraitElements = Enumerable.Range(0, 4).Select(i => TraitElement("Inherent", detailParent, false)).ToList() });
            return detail;
        }

        private static TraitUIElement TraitElement(string name, Transform parent, bool hover)
        {
            TraitUIElement element = Node<TraitUIElement>(name, parent);
            GameData.Set(element, new { nameField = Label(element.gameObject), button = element.gameObject.AddComponent<Button>(), Inherent = name == "Inherent" });
            if (hover)
                element.gameObject.AddComponent<OnHoverGeneric>();
            else
                element.gameObject.SetActive(false);
            return element;
        }

        private static GameObject Node(string name, Transform parent)
        {
            GameObject node = new GameObject(name);
            node.transform.SetParent(parent);
            return node;
        }

        private static T Node<T>(string name, Transform parent) where T : Component
        {
            return Node(name, parent).AddComponent<T>();
        }

        private static Text Label(string name, Transform parent)
        {
            return Label(Node(name, parent));
        }

        private static Text Label(GameObject target)
        {
            target.AddComponent<Localize>();
            return target.AddComponent<Text>();
        }

        private static Image Icon(string name, Transform parent, bool enabled = true)
        {
            Image icon = Node<Image>(name, parent);
            icon.enabled = enabled;
            return icon;
        }
    }
}
