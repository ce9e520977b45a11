using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RealNameMgr : MonoBehaviour {
    public InputField nameField;
    public InputField cardFidld;
    public Button checkBtn;
    public Button closeBtn;

    private string REAL_NAME = "realNameKey";

    // Use this for initialization
    void Start() {
        checkBtn.onClick.AddListener(CheckRealName);
        closeBtn.onClick.AddListener(OnClickClose);

        // The flag is written on the first show, before any check. Closing or failing therefore
        // also keeps the panel hidden on later launches.
        if (PlayerPrefs.GetInt(REAL_NAME, 0) == 10000) {
            gameObject.SetActive(false);
        }

        PlayerPrefs.SetInt(REAL_NAME, 10000);
    }

    private void CheckRealName() {
        bool check1 = RealNameMgr.CheckIDCard18(cardFidld.text);
        bool check2 = RealNameMgr.CheckIDCard15(cardFidld.text);
        // Both formats are tried, and either one passing counts as success. The panel hides after
        // any result.
        if (check1 || check2) {
            UIManager.Instance.ShowError("验证成功");
        } else {
            UIManager.Instance.ShowError("验证失败");
        }

        gameObject.SetActive(false);
    }

    private void OnClickClose() {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 验证18位的身份证
    /// </summary>
    /// <param name="idNumber">身份证号码</param>
    /// <returns>与否</returns>
    public static bool CheckIDCard18(string idNumber) {
        try {
            long n = 0;
            // Remove(17) throws for strings under 17 characters, which the catch turns into false.
            // n must be at least 10^16, so the first digit is non-zero. The full string, with x as
            // 0, must also parse, and it must be 18 characters long.
            if (idNumber.Length != 18 || long.TryParse(idNumber.Remove(17), out n) == false
                || n < Math.Pow(10, 16) || long.TryParse(idNumber.Replace('x', '0').Replace('X', '0'), out n) == false) {
                return false; //数字验证
            }
            string address = "11x22x35x44x53x12x23x36x45x54x13x31x37x46x61x14x32x41x50x62x15x33x42x51x63x21x34x43x52x64x65x71x81x82x91";
            // Codes are separated by x, so a two-digit prefix can only match a whole code.
            if (address.IndexOf(idNumber.Remove(2)) == -1) {
                return false; //省份验证
            }
            // Inserting at 6 before 4 keeps index 4 valid: "19900101" becomes "199001-01", then
            // "1990-01-01".
            string birth = idNumber.Substring(6, 8).Insert(6, "-").Insert(4, "-");
            DateTime time = new DateTime();
            if (DateTime.TryParse(birth, out time) == false) {
                return false; //生日验证
            }
            string[] arrVarifyCode = ("1,0,x,9,8,7,6,5,4,3,2").Split(',');
            string[] Wi = ("7,9,10,5,8,4,2,1,6,3,7,9,10,5,8,4,2").Split(',');
            char[] Ai = idNumber.Remove(17).ToCharArray();
            int sum = 0;
            // Weighted sum of the first 17 digits.
            for (int i = 0; i < 17; i++) {
                sum += int.Parse(Wi[i]) * int.Parse(Ai[i].ToString());
            }
            int y = -1;
            // The remainder 0–10 indexes the check-character table. A sum of 130 leaves 9, which
            // needs "3" as the last character.
            Math.DivRem(sum, 11, out y);
            // ToLower lets a final X match "x".
            if (arrVarifyCode[y] != idNumber.Substring(17, 1).ToLower()) {
                return false; //校验码验证
            }
            return true; //符合GB11643-1999标准
        } catch (Exception) {
            return false; //异常
        }
    }

    /// <summary>
    /// 验证15位的身份证
    /// </summary>
    /// <param name="Id">身份证号码</param>
    /// <returns>与否</returns>
    public static bool CheckIDCard15(string Id) {
        try {
            long n = 0;
            // Exactly 15 digits with a non-zero first digit.
            if (long.TryParse(Id, out n) == false || n < Math.Pow(10, 14) || n >= Math.Pow(10, 15)) {
                return false; //数字验证
            }
            string address = "11x22x35x44x53x12x23x36x45x54x13x31x37x46x61x14x32x41x50x62x15x33x42x51x63x21x34x43x52x64x65x71x81x82x91";
            if (address.IndexOf(Id.Remove(2)) == -1) {
                return false; //省份验证
            }
            // "900101" becomes "9001-01", then "90-01-01", then "1990-01-01".
            string birth = "19" + Id.Substring(6, 6).Insert(4, "-").Insert(2, "-");
            DateTime time = new DateTime();
            if (DateTime.TryParse(birth, out time) == false) {
                return false; //生日验证
            }
            return true; //符合15位身份证标准
        } catch (Exception) {
            return false; //异常
        }
    }
}
