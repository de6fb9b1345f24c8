/*
 * Converts strings between simplified and traditional Chinese through the Visual Basic
 * Strings.StrConv function. It also keeps a static cache of IdentificationInfoVO records, grouped
 * by commodity ID and then by kDate. The first two converters act only when SysLanguage.language
 * is 1 and otherwise return the input unchanged, while SimplifiedChinese2 always converts.
 * HandleKLineInfo decodes a JSON list and merges it into the cache, replacing records whose kDate
 * is already present.
 */
using System;
using System.Windows.Forms;
using HQClient.zenvovel.HQService;
using HQClient.zenvovel.CommonData;
using System.Collections.Generic;
using HQClient.zenvovel.VO;
using ToolsLibrary.util;
using Microsoft.VisualBasic;

namespace HQClient.zenvovel.util
{
    public class Global
    {
        public static string ToTraditionalChinese(string strSimple)
        {
            if (SysLanguage.language == 1)
            {
                strSimple = Strings.StrConv(strSimple, VbStrConv.TraditionalChinese, 0);
            }
            return strSimple;
        }

        public static string SimplifiedChinese(string strSimple)
        {
            if (SysLanguage.language == 1)
            {
                strSimple = Strings.StrConv(strSimple, VbStrConv.SimplifiedChinese, 0);
            }
            return strSimple;
        }

        public static string SimplifiedChinese2(string strSimple)
        {
            strSimple = Strings.StrConv(strSimple, VbStrConv.SimplifiedChinese, 0);
            return strSimple;
        }


        /// <summary>
        /// K线数据缓存
        /// </summary>
        public static Dictionary<String, Dictionary<String, IdentificationInfoVO>> identificationInfoList = new Dictionary<String, Dictionary<String, IdentificationInfoVO>>();

        /// <summary>
        /// 添加数据
        /// </summary>
        /// <param name="commodityID"></param>
        /// <param name="data"></param>
        public static void HandleKLineInfo(String commodityID, String data)
        {
            List<IdentificationInfoVO> list = JsonUtility.DecodeObject<List<IdentificationInfoVO>>(data);

            if (list != null && list.Count > 0)
            {
                foreach (IdentificationInfoVO identificationInfoVO in list)
                {
                    // Removing dashes lets a kDate written with separators and one written without
                    // them land on the same key. A record with a null kDate throws here.
                    identificationInfoVO.kDate = identificationInfoVO.kDate.Replace("-", "");
                }
            }


            if (identificationInfoList != null)
            {

                //缓存中包含这个品种的标识信息
                if (identificationInfoList.ContainsKey(commodityID))
                {
                    // A null or empty decode result changes nothing, whether or not the commodity
                    // is already cached.
                    if (list != null && list.Count > 0)
                    {
                        Dictionary<String, IdentificationInfoVO> mapIdentificationInfo = identificationInfoList[commodityID];
                        for (int i = 0; i < list.Count; i++)
                        {
                            IdentificationInfoVO identificationInfoVO = list[i];
                            //主观标识列表中包含这个数据项
                            if (mapIdentificationInfo.ContainsKey(identificationInfoVO.kDate))
                            {
                                // A kDate already cached is overwritten, so the newest record for
                                // a date wins, including duplicates within the same list.
                                mapIdentificationInfo[identificationInfoVO.kDate] = identificationInfoVO;
                            }
                            else
                            {
                                mapIdentificationInfo.Add(identificationInfoVO.kDate, identificationInfoVO);
                            }
                        }
                    }
                }
                else //缓存中没有包含这个品种的标识信息
                {
                    if (list != null && list.Count > 0)
                    {
                        Dictionary<String, IdentificationInfoVO> mapIdentificationInfo = new Dictionary<String, IdentificationInfoVO>();
                        for (int i = 0; i < list.Count; i++)
                        {
                            IdentificationInfoVO identificationInfoVO = list[i];
                            // Within one list a later duplicate wins, as in the update branch.
                            mapIdentificationInfo[identificationInfoVO.kDate] = identificationInfoVO;
                        }
                        // A commodity gets its first entry only when the list has at least one
                        // record, so no empty inner dictionaries are created.
                        identificationInfoList.Add(commodityID, mapIdentificationInfo);
                    }
                }
            }
        }
    }
}
