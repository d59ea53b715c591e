/*
 * Builds a random display name by joining one entry from a surname pool with one entry from a
 * given-name pool. Both pools are public static lists, so any code can call the generator without
 * an instance, and any code can also change the pools.
 */
using System.Collections.Generic;
using UnityEngine;

public class RandName : MonoBehaviour
{
    /// <summary>
    /// Surname pool of 100 entries, in rows of ten. An entry from this list always forms the first
    /// part of a generated name.
    /// </summary>
    public static List<string> XingName = new List<string> { "赵", "钱", "孙", "李", "周", "吴", "郑", "王", "冯", "陈",
                                                             "楮", "卫", "蒋", "沈", "韩", "杨", "朱", "秦", "尤", "许",
                                                             "何", "吕", "施", "张", "孔", "曹", "严", "华", "金", "魏",
                                                            "陶", "姜", "戚", "谢", "邹", "喻", "柏", "水", "窦", "章",
                                                            "云", "苏", "潘", "葛", "奚", "范", "彭", "郎", "鲁", "韦",
                                                           "昌", "马", "苗", "凤", "花", "方", "俞", "任", "袁", "柳",
                                                          "酆","鲍","史", "唐","费","廉","岑","薛","雷","贺",
                                                        "倪", "汤", "滕", "殷","罗","毕","郝","邬","安","常",
                                                        "乐 ","于","时","傅","皮","卞","齐","康","伍","余",
                                                        "元","卜","顾","孟","平","黄","穆","萧","汪","毛"};

    /// <summary>
    /// Given-name pool, also 100 entries. It mixes one- and two-character names with kinship and
    /// title words such as 大郎 or 老爷, so a result can read as a form of address rather than a
    /// personal name.
    /// </summary>
    public static List<string> MingName = new List<string> { "黎","兹","秀才","籍","元","韬","公","游","照","咏",
                                                               "祯","构","准","端","载","熹","升","梵","括","筱",
                                                                "巩","淹","戈","斐","业","虞","昭","昊","子轩","参",
                                                                "樵","浩","氏","老太","芾","言多","道婆","汉卿","颜","腊",
                                                                 "昊","卿","京","子仪","焦","仙","昌","羿","老大","老二",
                                                                  "三","四","老五","老六","老七","老八","羊","裴","翁","公子",
                                                                  "姑姑","老伯","姨娘","娘子","老爷","员外","小哥","官人","大哥","二哥",
                                                                  "三哥","四哥","五哥","六哥","七哥","八哥","大姐","二姐","三姐","四姐",
                                                                  "五姐","六姐","七姐","八姐","大郎","二郎","三郎","四郎","五郎","六郎",
                                                                  "七郎","八郎","大娘","二娘","三娘","四娘","五娘","六娘","七娘","八娘"    };



    public static string RandNameGet()
    {
        // Count is read on every call, so entries added to or removed from either list at run time
        // are used at once. The two picks are made separately, giving up to 100 × 100 pairings;
        // for example, indices 0 and 0 give 赵黎.
        return XingName[TrueRandom.GetRanom(XingName.Count)] + MingName[TrueRandom.GetRanom(MingName.Count)];
    }
}
