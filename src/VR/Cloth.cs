/*
 * Drives a character customiser: nine 1-based integer selections choose textures for hair colour
 * and eyes and choose which child GameObjects are active for hairstyle, upper body, accessory,
 * bottom, skirt, socks and shoes. Awake loads the textures, then copies each selection from
 * PlayerManager through property setters that wrap it into range, and calls Customize once. Each
 * previous/next method steps one selection by one, lets the setter wrap it, and calls Customize
 * again. Customize applies every selection, writes all nine to PlayerPrefs and only then calls
 * SaveLoadManager.LoadCharacter, so every change follows that same order.
 */
using UnityEngine;

namespace VR
{
    public class Cloth : MonoBehaviour
    {
        /// <summary>
        /// Must hold a SkinnedMeshRenderer with at least two materials; Awake reads the renderer
        /// from it and Customize sets the eye texture on material index 1.
        /// </summary>
        public GameObject Face;
        /// <summary>
        /// Awake overwrites this from Face, so any value assigned in the Inspector is replaced.
        /// </summary>
        public SkinnedMeshRenderer FaceRenderer;

        /// <summary>
        /// Filled in Awake with every Texture under the Eyes resources folder; its Length is the
        /// upper wrap bound for Eyes, and Customize indexes it at Eyes minus one, so the folder
        /// needs at least one texture.
        /// </summary>
        public Texture[] EyeTexture;
        /// <summary>
        /// Filled in Awake from the Hair resources folder; its Length is the upper wrap bound for
        /// HairColor, and Customize indexes it at HairColor minus one.
        /// </summary>
        public Texture[] HairTexture;

        /// <summary>
        /// Customize replaces this material's main texture with the chosen hair colour, so every
        /// renderer using the material shows the change.
        /// </summary>
        [SerializeField]
        public Material HairMat;

        /// <summary>
        /// Backing fields for the curr* properties. Writing them directly skips the wrapping, and
        /// Awake replaces these defaults with PlayerManager's values.
        /// </summary>
        [Header("Cloth")]
        public int HairColor=1;
        public int Eyes = 1;
        public int Hair = 1;
        public int UpBody = 1;
        public int Accessory = 1;
        public int BotBody = 1;
        public int Skirts = 1;
        public int Socks = 1;
        public int Shoes = 1;

        /// <summary>
        /// Hairstyle objects: for each Hair value 1 to 4 Customize activates one of these and
        /// deactivates the other three.
        /// </summary>
        public GameObject Long;
        public GameObject Short;
        public GameObject Tail;
        public GameObject bobTail;

        /// <summary>
        /// Upper-body objects for UpBody 1 to 3, one active at a time.
        /// </summary>
        public GameObject Sailor;
        public GameObject GymClothes;
        public GameObject Sweater;

        /// <summary>
        /// Accessories: Accessory 1 hides all six, and values 2 to 7 each show a single one.
        /// </summary>
        public GameObject Glasses;
        public GameObject FoxsEar;
        public GameObject Ribbon;
        public GameObject Beret;
        public GameObject Collar;
        public GameObject MarkofBat;

        /// <summary>
        /// BotBody 1 shows lingerieB and 2 shows lingerieP.
        /// </summary>
        public GameObject lingerieB;
        public GameObject lingerieP;

        /// <summary>
        /// Skirts 1 to 3 show one of these and 4 hides all three.
        /// </summary>
        public GameObject MiniSkirt;
        public GameObject Skirt;
        public GameObject Skirt_CS;

        /// <summary>
        /// Socks 1 to 6 pair one sock object with GarterBelt off or on, and 7 hides all four; for
        /// example 4 shows SocksDarkBlue plus GarterBelt.
        /// </summary>
        public GameObject SocksBrown;
        public GameObject SocksDarkBlue;
        public GameObject SockslongStriped;
        public GameObject GarterBelt;

        /// <summary>
        /// Shoes 1 to 3 show one pair and 4 hides all three.
        /// </summary>
        public GameObject ShoesBlack;
        public GameObject ShoesLeather_Brown;
        public GameObject ShoesBoots;

        public GameObject Haloween_Costume;

        void Awake()
        {
            FaceRenderer = Face.GetComponent<SkinnedMeshRenderer>();
            // Textures must load before the selections are assigned, because the currEyes and
            // currHairColor setters wrap against these arrays' Length.
            EyeTexture = Resources.LoadAll<Texture>("Eyes/");
            HairTexture = Resources.LoadAll<Texture>("Hair/");
            // Each stored selection goes through its setter, so a value just outside its range is
            // wrapped before Customize uses it; a stored Hair of 0 becomes 4.
            currEyes = Singletone<PlayerManager>.instance.Eyes;
            currHairColor = Singletone<PlayerManager>.instance.HairColor;
            currHair = Singletone<PlayerManager>.instance.Hair;
            currUpBody = Singletone<PlayerManager>.instance.UpBody;
            currAccessory = Singletone<PlayerManager>.instance.Accessory;
            currBBody = Singletone<PlayerManager>.instance.BotBody;
            currSkirt = Singletone<PlayerManager>.instance.Skirts;
            currSocks = Singletone<PlayerManager>.instance.Socks;
            currShoes = Singletone<PlayerManager>.instance.Shoes;
            // Applies the loaded look, which also writes it back to PlayerPrefs.
            Customize();
        }
                //Ограничения
        public int currHairColor
        {
            get
            {
                return HairColor;
            }
            // Wraps at both ends instead of clamping: below 1 becomes HairTexture.Length and above
            // it becomes 1. With 5 textures, 0 gives 5 and 6 gives 1; any value outside the range
            // jumps to an end, so -3 also gives 5.
            set
            {
                HairColor = value;
                if (currHairColor < 1)
                {
                    HairColor = HairTexture.Length;
                }
                if (currHairColor > HairTexture.Length)
                {
                    HairColor = 1;
                }
            }
        }
        //Ограничения
        public int currEyes
        {
            get
            {
                return Eyes;
            }
            // Same wrapping with EyeTexture.Length as the top: with 3 eye textures, stepping past
            // 3 gives 1 and below 1 gives 3.
            set
            {
                Eyes = value;
                if (currEyes < 1)
                {
                    Eyes = EyeTexture.Length;
                }
                if (currEyes > EyeTexture.Length)
                {
                    Eyes = 1;
                }
            }
        }
        //Ограничения
        public int currHair
        {
            get
            {
                return Hair;
            }
            // Wraps over the four hairstyles: 0 becomes 4 and 5 becomes 1.
            set
            {
                Hair = value;
                if (currHair < 1)
                {
                    Hair = 4;
                }
                if (currHair > 4)
                {
                    Hair = 1;
                }
            }
        }
        //Ограничения
        public int currUpBody
        {
            get
            {
                return UpBody;
            }
            // Range 1 to 3, matching the three upper-body objects.
            set
            {
                UpBody = value;
                if (currUpBody < 1)
                {
                    UpBody = 3;
                }
                if (currUpBody > 3)
                {
                    UpBody = 1;
                }
            }
        }
        //Ограничения
        public int currAccessory
        {
            get
            {
                return Accessory;
            }
            // Range 1 to 7: the all-hidden value 1 plus six single accessories.
            set
            {
                Accessory = value;
                if (currAccessory < 1)
                {
                    Accessory = 7;
                }
                if (currAccessory > 7)
                {
                    Accessory = 1;
                }
            }
        }
        //Ограничения
        public int currBBody
        {
            get
            {
                return BotBody;
            }
            // Range 1 to 2, so stepping in either direction toggles between the two values.
            set
            {
                BotBody = value;
                if (currBBody < 1)
                {
                    BotBody = 2;
                }
                if (currBBody > 2)
                {
                    BotBody = 1;
                }
            }
        }
        //Ограничения
        public int currSkirt
        {
            get
            {
                return Skirts;
            }
            // Range 1 to 4, where 4 is the value that hides every skirt.
            set
            {
                Skirts = value;
                if (currSkirt < 1)
                {
                    Skirts = 4;
                }
                if (currSkirt > 4)
                {
                    Skirts = 1;
                }
            }
        }
        //Ограничения
        public int currSocks
        {
            get
            {
                return Socks;
            }
            // Range 1 to 7: three sock objects, each with and without GarterBelt, plus the
            // all-hidden 7.
            set
            {
                Socks = value;
                if (currSocks < 1)
                {
                    Socks = 7;
                }
                if (currSocks > 7)
                {
                    Socks = 1;
                }
            }
        }
        //Ограничения
        public int currShoes
        {
            get
            {
                return Shoes;
            }
            // Range 1 to 4, where 4 hides all shoes.
            set
            {
                Shoes = value;
                if (currShoes < 1)
                {
                    Shoes = 4;
                }
                if (currShoes > 4)
                {
                    Shoes = 1;
                }
            }
        }
        public void Customize()
        {
            // Selections are 1-based and the texture arrays 0-based, hence the minus one; hair
            // colour 1 uses HairTexture[0].
            HairMat.mainTexture = HairTexture[currHairColor-1];
            // Index 1 is the face renderer's second material slot, which receives the eye texture.
            FaceRenderer.materials[1].mainTexture = EyeTexture[currEyes - 1];
            // Each case sets every object in its group explicitly, so the previous choice is
            // switched off; a value with no matching case leaves the group unchanged.
            switch (currHair)
            {
                case 1:
                    Long.SetActive(true);
                    Short.SetActive(false);
                    Tail.SetActive(false);
                    bobTail.SetActive(false);
                    break;
                case 2:
                    Long.SetActive(false);
                    Short.SetActive(true);
                    Tail.SetActive(false);
                    bobTail.SetActive(false);
                    break;
                case 3:
                    Long.SetActive(false);
                    Short.SetActive(false);
                    Tail.SetActive(true);
                    bobTail.SetActive(false);
                    break;
                case 4:
                    Long.SetActive(false);
                    Short.SetActive(false);
                    Tail.SetActive(false);
                    bobTail.SetActive(true);
                    break;
            }
            switch (currUpBody)
            {
                case 1:
                    Sailor.SetActive(true);
                    GymClothes.SetActive(false);
                    Sweater.SetActive(false);
                    break;
                case 2:
                    Sailor.SetActive(false);
                    GymClothes.SetActive(true);
                    Sweater.SetActive(false);
                    break;
                case 3:
                    Sailor.SetActive(false);
                    GymClothes.SetActive(false);
                    Sweater.SetActive(true);
                    break;
            }
            switch (currAccessory)
            {
                case 1:
                    Glasses.SetActive(false);
                    FoxsEar.SetActive(false);
                    Ribbon.SetActive(false);
                    Beret.SetActive(false);
                    Collar.SetActive(false);
                    MarkofBat.SetActive(false);
                    break;
                case 2:
                    Glasses.SetActive(false);
                    FoxsEar.SetActive(true);
                    Ribbon.SetActive(false);
                    Beret.SetActive(false);
                    Collar.SetActive(false);
                    MarkofBat.SetActive(false);
                    break;
                case 3:
                    Glasses.SetActive(false);
                    FoxsEar.SetActive(false);
                    Ribbon.SetActive(true);
                    Beret.SetActive(false);
                    Collar.SetActive(false);
                    MarkofBat.SetActive(false);
                    break;
                case 4:
                    Glasses.SetActive(false);
                    FoxsEar.SetActive(false);
                    Ribbon.SetActive(false);
                    Beret.SetActive(true);
                    Collar.SetActive(false);
                    MarkofBat.SetActive(false);
                    break;
                case 5:
                    Glasses.SetActive(true);
                    FoxsEar.SetActive(false);
                    Ribbon.SetActive(false);
                    Beret.SetActive(false);
                    Collar.SetActive(false);
                    MarkofBat.SetActive(false);
                    break;
                case 6:
                    Glasses.SetActive(false);
                    FoxsEar.SetActive(false);
                    Ribbon.SetActive(false);
                    Beret.SetActive(false);
                    Collar.SetActive(true);
                    MarkofBat.SetActive(false);
                    break;
                case 7:
                    Glasses.SetActive(false);
                    FoxsEar.SetActive(false);
                    Ribbon.SetActive(false);
                    Beret.SetActive(false);
                    Collar.SetActive(false);
                    MarkofBat.SetActive(true);
                    break;
            }
            switch (currBBody)
            {
                case 1:
                    lingerieB.SetActive(true);
                    lingerieP.SetActive(false);
                    break;
                case 2:
                    lingerieB.SetActive(false);
                    lingerieP.SetActive(true);
                    break;
            }
            switch (currSkirt)
            {
                case 1:
                    MiniSkirt.SetActive(true);
                    Skirt.SetActive(false);
                    Skirt_CS.SetActive(false);
                    break;
                case 2:
                    MiniSkirt.SetActive(false);
                    Skirt.SetActive(true);
                    Skirt_CS.SetActive(false);
                    break;
                case 3:
                    MiniSkirt.SetActive(false);
                    Skirt.SetActive(false);
                    Skirt_CS.SetActive(true);
                    break;
                case 4:
                    MiniSkirt.SetActive(false);
                    Skirt.SetActive(false);
                    Skirt_CS.SetActive(false);
                    break;
            }
            // Each even case adds GarterBelt to the sock shown by the odd case before it; 6 is 5
            // plus GarterBelt.
            switch (currSocks)
            {
                case 1:
                    SocksBrown.SetActive(true);
                    SocksDarkBlue.SetActive(false);
                    SockslongStriped.SetActive(false);
                    GarterBelt.SetActive(false);
                    break;
                case 2:
                    SocksBrown.SetActive(true);
                    SocksDarkBlue.SetActive(false);
                    SockslongStriped.SetActive(false);
                    GarterBelt.SetActive(true);
                    break;
                case 3:
                    SocksBrown.SetActive(false);
                    SocksDarkBlue.SetActive(true);
                    SockslongStriped.SetActive(false);
                    GarterBelt.SetActive(false);
                    break;
                case 4:
                    SocksBrown.SetActive(false);
                    SocksDarkBlue.SetActive(true);
                    SockslongStriped.SetActive(false);
                    GarterBelt.SetActive(true);
                    break;
                case 5:
                    SocksBrown.SetActive(false);
                    SocksDarkBlue.SetActive(false);
                    SockslongStriped.SetActive(true);
                    GarterBelt.SetActive(false);
                    break;
                case 6:
                    SocksBrown.SetActive(false);
                    SocksDarkBlue.SetActive(false);
                    SockslongStriped.SetActive(true);
                    GarterBelt.SetActive(true);
                    break;
                case 7:
                    SocksBrown.SetActive(false);
                    SocksDarkBlue.SetActive(false);
                    SockslongStriped.SetActive(false);
                    GarterBelt.SetActive(false);
                    break;
            }
            switch (currShoes)
            {
                case 1:
                    ShoesBlack.SetActive(true);
                    ShoesLeather_Brown.SetActive(false);
                    ShoesBoots.SetActive(false);
                    break;
                case 2:
                    ShoesBlack.SetActive(false);
                    ShoesLeather_Brown.SetActive(true);
                    ShoesBoots.SetActive(false);
                    break;
                case 3:
                    ShoesBlack.SetActive(false);
                    ShoesLeather_Brown.SetActive(false);
                    ShoesBoots.SetActive(true);
                    break;
                case 4:
                    ShoesBlack.SetActive(false);
                    ShoesLeather_Brown.SetActive(false);
                    ShoesBoots.SetActive(false);
                    break;
            }
            // Stores the field values, already wrapped by the setters, under keys matching the
            // field names; this runs on every Customize, including the first one from Awake.
            PlayerPrefs.SetInt("HairColor", HairColor);
            PlayerPrefs.SetInt("Eyes", Eyes);
            PlayerPrefs.SetInt("Hair", Hair);
            PlayerPrefs.SetInt("UpBody", UpBody);
            PlayerPrefs.SetInt("Accessory", Accessory);
            PlayerPrefs.SetInt("BotBody", BotBody);
            PlayerPrefs.SetInt("Skirts", Skirts);
            PlayerPrefs.SetInt("Socks", Socks);
            PlayerPrefs.SetInt("Shoes", Shoes);
            // This runs after the nine PlayerPrefs writes above; moving it earlier would run it
            // before the new selection is stored.
            Singletone<SaveLoadManager>.instance.LoadCharacter();
        }
        public void PHairColor()
        {
            // From 1 this wraps to the last hair texture.
            currHairColor--;
            Customize();
        }
        public void NHairColor()
        {
            // From the last hair texture this wraps back to 1.
            currHairColor++;
            Customize();
        }

        //глаза
        public void pEyes()
        {
            // From 1 this wraps to EyeTexture.Length.
            currEyes--;
            Customize();
        }
        public void nEyes()
        {
            currEyes++;
            Customize();
        }

        //волосы
        public void pHair()
        {
            // From 1 this wraps to 4.
            currHair--;
            Customize();
        }
        public void nHair()
        {
            currHair++;
            Customize();
        }

        //верх
        public void pUpBody()
        {
            // From 1 this wraps to 3.
            currUpBody--;
            Customize();
        }
        public void nUpBody()
        {
            currUpBody++;
            Customize();
        }

        //аксессуры
        public void pAccessory()
        {
            // From 1 this wraps to 7, the last single accessory.
            currAccessory--;
            Customize();
        }
        public void nAccessory()
        {
            currAccessory++;
            Customize();
        }

        //низ
        public void pBBody()
        {
            currBBody--;
            Customize();
        }
        public void nBBody()
        {
            // With only two values, this and pBBody both simply toggle BotBody.
            currBBody++;
            Customize();
        }

        //юбка
        public void pSkirt()
        {
            currSkirt--;
            Customize();
        }
        public void nSkirt()
        {
            // From 4 this wraps to 1, so stepping past the no-skirt value shows MiniSkirt again.
            currSkirt++;
            Customize();
        }

        //носки
        public void pSocks()
        {
            currSocks--;
            Customize();
        }
        public void nSocks()
        {
            // From 7, where nothing is shown, this wraps to 1, SocksBrown.
            currSocks++;
            Customize();
        }

        //обувь
        public void pShoes()
        {
            currShoes--;
            Customize();
        }
        public void nShoes()
        {
            // From 4, where no shoes are shown, this wraps to 1, ShoesBlack.
            currShoes++;
            Customize();
        }
    }
}
