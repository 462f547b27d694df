/*
 * Turns the car invisible for a set time and then restores its normal look. Invisible gives the
 * body, alpha, light and wheel renderers one invisible material and makes the colliders in
 * m_Childs solid. It also ends any shield, shows the first item icon on the play scene UI and
 * enables this component. Update then counts m_fRemainTime down and calls Visible once it reaches
 * zero. Visible reverses those steps, repaints the body with the paint saved for the selected car,
 * hides the icon and disables the component, so Update only runs while the effect lasts.
 */
using UnityEngine;

public class BehaviourInvisible : MonoBehaviour {

    /// <summary>
    /// Seconds left before the effect ends; Invisible resets it to m_fEffectTime and Update lowers
    /// it every frame.
    /// </summary>
    public float m_fRemainTime;
    /// <summary>
    /// Length of one invisibility period in seconds, since Update subtracts Time.deltaTime from the
    /// countdown.
    /// </summary>
    public float m_fEffectTime = 10.0f;

    /// <summary>
    /// Objects whose colliders Invisible makes solid and Visible turns back into triggers; each
    /// entry must carry a collider, since both loops use it without a check.
    /// </summary>
    public GameObject[] m_Childs;
    public GameObject[] m_PlayerComponents;

    /// <summary>
    /// Renderers that switch between the invisible material and their own visible materials; the
    /// body renderer also receives the saved paint colour.
    /// </summary>
    public GameObject m_playerBody;
    public GameObject m_playerAlpha;
    public GameObject m_playerWheels;
    public GameObject m_playerWheelsHigh;
    public GameObject m_playerLight;

    /// <summary>
    /// One material shared by the body, alpha, light and wheel renderers while the car is
    /// invisible.
    /// </summary>
    public Material m_materialInvisible;
    public Material m_materialVisibleBody;
    public Material m_materialVisibleAlpha;
    public Material m_materialVisibleWheels;
    public Material m_materialVisibleLight;

    // Use this for initialization
    void Start () {
        // Starts disabled so Update and its countdown run only after Invisible turns the component
        // on.
        enabled = false;
    }
    // Update is called once per frame
    void Update () {
        // Example: with m_fEffectTime at 10 and frames of 0.02 s, the countdown reaches zero after
        // about 500 frames, and Visible runs on that frame.
        m_fRemainTime -= Time.deltaTime;

        if (m_fRemainTime <= 0.0f)
        {
            // Visible sets enabled to false, so this call happens once per invisibility period.
            Visible();
        }
    }

    /// <summary>
    /// Set invisible
    /// </summary>
    public bool m_isInvisible;
    /// <summary>
    /// Starts the effect, or restarts it: calling it again while invisible only resets the
    /// countdown to the full m_fEffectTime.
    /// </summary>
    public void Invisible()
    {
        m_isInvisible = true;

        m_fRemainTime = m_fEffectTime;
        // Ends any active shield, so the shield and invisibility never run together;
        // BehaviourSafe.Safe in turn calls Visible.
        gameObject.GetComponent<BehaviourSafe>().UnSafe();
        //Set Ignore Collision(They are trigger)
        foreach (GameObject child in m_Childs)
        {
            child.collider.isTrigger = false;
        }
        //Material
        m_playerBody.renderer.material = m_materialInvisible;
        m_playerAlpha.renderer.material = m_materialInvisible;
        m_playerLight.renderer.material = m_materialInvisible;
        //Dont have inviable wheel
        m_playerWheels.renderer.material = m_materialInvisible;

        enabled = true; // Enable update
        // Shows the first item icon on the top bar of the play scene UI; Visible hides the same
        // icon.
        GameManager.Instance.M_MainGameUICamera.GetComponent<DockPlayScene>().m_TOP._spriteItem_1.Show();
    }
    /// <summary>
    /// Ends the effect and restores the normal look. BehaviourSafe.Safe also calls it whether or
    /// not the car is invisible, and then it just applies the visible materials, paint and hidden
    /// icon again.
    /// </summary>
    public void Visible()
    {
        m_isInvisible = false;
        //Expire time of Effect
        foreach (GameObject child in m_Childs)
        {
            child.collider.isTrigger = true;
        }

        //Visible player
        m_playerBody.renderer.material = m_materialVisibleBody;
        m_playerAlpha.renderer.material = m_materialVisibleAlpha;
        m_playerLight.renderer.material = m_materialVisibleLight;
        m_playerLight.renderer.castShadows = true;
        m_playerWheels.renderer.material = m_materialVisibleWheels;

        // Picks the saved paint for the current car. Each car type reads its own saved choice from
        // the data manager and uses its own row of m_pListCar, from row 0 for Madza3 to row 6 for
        // LamborReventon. For example, BMW_X6 with color3 saved paints with m_pListCar[1].color3.
        // A car ID or paint value that matches no case leaves the body in its visible material's
        // own colour.
        switch ((Common.ECarList)GameManager.Instance.M_IDPlayerCar)
        {
            case Common.ECarList.Madza3:
                switch (GameManager.Instance.M_DataManager.GetMazdaColor())
                {
                    case Common.ECarPaint.color1:
                        {
                            PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[0].color1);
                            break;
                        }
                    case Common.ECarPaint.color2:
                        {
                            PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[0].color2);
                            break;
                        }
                    case Common.ECarPaint.color3:
                        {
                            PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[0].color3);
                            break;
                        }
                    case Common.ECarPaint.color4:
                        {
                            PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[0].color4);
                            break;
                        }
                    case Common.ECarPaint.color5:
                        {
                            PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[0].color5);
                            break;
                        }
                }
                break;
            case Common.ECarList.BMW_X6:
                switch (GameManager.Instance.M_DataManager.GetBMWColor())
                {
                    case Common.ECarPaint.color1:
                        {
                            PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[1].color1);
                            break;
                        }
                    case Common.ECarPaint.color2:
                        {
                            PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[1].color2);
                            break;
                        }
                    case Common.ECarPaint.color3:
                        {
                            PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[1].color3);
                            break;
                        }
                    case Common.ECarPaint.color4:
                        {
                            PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[1].color4);
                            break;
                        }
                    case Common.ECarPaint.color5:
                        {
                            PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[1].color5);
                            break;
                        }
                }
                break;
            case Common.ECarList.Tesla_Roadter:
                switch (GameManager.Instance.M_DataManager.GetTeslaColor())
                {
                    case Common.ECarPaint.color1:
                        {
                            PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[2].color1);
                            break;
                        }
                    case Common.ECarPaint.color2:
                        {
                            PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[2].color2);
                            break;
                        }
                    case Common.ECarPaint.color3:
                        {
                            PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[2].color3);
                            break;
                        }
                    case Common.ECarPaint.color4:
                        {
                            PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[2].color4);
                            break;
                        }
                    case Common.ECarPaint.color5:
                        {
                            PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[2].color5);
                            break;
                        }
                }
                break;
            case Common.ECarList.HSV_GTS_E_Series_3_MY11:
                switch (GameManager.Instance.M_DataManager.GetHSVColor())
                {
                    case Common.ECarPaint.color1:
                        {
                            PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[3].color1);
                            break;
                        }
                    case Common.ECarPaint.color2:
                        {
                            PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[3].color2);
                            break;
                        }
                    case Common.ECarPaint.color3:
                        {
                            PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[3].color3);
                            break;
                        }
                    case Common.ECarPaint.color4:
                        {
                            PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[3].color4);
                            break;
                        }
                    case Common.ECarPaint.color5:
                        {
                            PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[3].color5);
                            break;
                        }
                }
                break;
            case Common.ECarList.AudiR8:
                switch (GameManager.Instance.M_DataManager.GetAudiColor())
                {
                    case Common.ECarPaint.color1:
                        {
                            PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[4].color1);
                            break;
                        }
                    case Common.ECarPaint.color2:
                        {
                            PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[4].color2);
                            break;
                        }
                    case Common.ECarPaint.color3:
                        {
                            PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[4].color3);
                            break;
                        }
                    case Common.ECarPaint.color4:
                        {
                            PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[4].color4);
                            break;
                        }
                    case Common.ECarPaint.color5:
                        {
                            PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[4].color5);
                            break;
                        }
                }
                break;
            case Common.ECarList.Ferrari458:
                switch (GameManager.Instance.M_DataManager.GetFerrariColor())
                {
                    case Common.ECarPaint.color1:
                        {
                            PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[5].color1);
                            break;
                        }
                    case Common.ECarPaint.color2:
                        {
                            PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[5].color2);
                            break;
                        }
                    case Common.ECarPaint.color3:
                        {
                            PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[5].color3);
                            break;
                        }
                    case Common.ECarPaint.color4:
                        {
                            PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[5].color4);
                            break;
                        }
                    case Common.ECarPaint.color5:
                        {
                            PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[5].color5);
                            break;
                        }
                }
                break;
            case Common.ECarList.LamborReventon:
                switch (GameManager.Instance.M_DataManager.GetLamborColor())
                {
                    case Common.ECarPaint.color1:
                        {
                            PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[6].color1);
                            break;
                        }
                    case Common.ECarPaint.color2:
                        {
                            PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[6].color2);
                            break;
                        }
                    case Common.ECarPaint.color3:
                        {
                            PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[6].color3);
                            break;
                        }
                    case Common.ECarPaint.color4:
                        {
                            PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[6].color4);
                            break;
                        }
                    case Common.ECarPaint.color5:
                        {
                            PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[6].color5);
                            break;
                        }
                }
                break;
        }

        // Stops Update, so the countdown stays idle until the next Invisible call.
        enabled = false; //Disable update
        GameManager.Instance.M_MainGameUICamera.GetComponent<DockPlayScene>().m_TOP._spriteItem_1.Hide();
        // Runs after the body material and paint are in place, reaching the player body through
        // the SpeedInfo component's reference.
        gameObject.GetComponent<SpeedInfo>().m_PlayerBody.GetComponent<AnimatedReflection>().SetMaterial();
    }

    /// <summary>
    /// Applies an RGB colour, given as at least three bytes, to the body material's _CarPaint and
    /// _SpecularColor with full alpha; bytes past the third are ignored. Example: {200, 30, 30}
    /// gives Color32(200, 30, 30, 255) for both properties.
    /// </summary>
    public void PaintCar(byte[] _Color)
    {
        m_playerBody.renderer.material.SetColor("_CarPaint", new Color32(_Color[0], _Color[1], _Color[2], 255));
        m_playerBody.renderer.material.SetColor("_SpecularColor", new Color32(_Color[0], _Color[1], _Color[2], 255));
    }
}
