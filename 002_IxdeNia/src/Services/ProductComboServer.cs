/*
 * Fetches the list of product combos for the configured minimum product pid as soon as an instance
 * is created. The private constructor sets the endpoint path, an empty parameter set and an empty
 * list, then calls InitServer. InitServer sends pid and issencondquery, retries once on an empty
 * reply and deserializes the JSON into _getCombos. Any exception is logged, and _getCombos is
 * never left null, so callers see an empty list when nothing arrived.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using IxdeNia.Helpers.Context;
using IxdeNia.Models;

namespace IxdeNia.Services
{
    /// <summary>
    /// 全屏首页服务
    /// </summary>
    public class ProductComboServer
    {

        /// <summary>
        /// 获取所有套餐
        /// </summary>
        public List<Combo> _getCombos { get; set; }

        /// <summary>
        /// 域名地址
        /// </summary>
        private readonly string address;

        /// <summary>
        /// 请求参数
        /// </summary>
        private Dictionary<string, string> _paramenter;

        /// <summary>
        /// 创建服务并获取套餐
        /// </summary>
        private ProductComboServer()
        {
            this.address = "product/getcombos";
            this._paramenter = new Dictionary<string, string>();
            _getCombos = new List<Combo>();
            // InitServer runs here, so GetInstance returns with the request already finished and
            // _getCombos either filled or empty.
            InitServer();
        }

        /// <summary>
        /// 创建实例
        /// </summary>
        public static ProductComboServer GetInstance()
        {
            return new ProductComboServer();
        }

        /// <summary>
        /// 获取所有套餐
        /// </summary>
        private void InitServer()
        {
            this._getCombos = new List<Combo>();

            try
            {
                if (AidedBase.LogProt != null)
                {
                    AidedBase.LogProt.Info("全屏首页服务开始获取套餐");
                }

                //获取所有套餐
                int minPid = AidedBase.ProductMinPid;

                // The pid is logged only when it is 0; it is still sent as "0" below.
                if (minPid == 0 && AidedBase.LogProt != null)
                {
                    AidedBase.LogProt.Info($"套餐Pid地址：{minPid}");
                }

                // Add would throw on a repeated key; each instance calls InitServer once from its
                // constructor, so both keys are new.
                this._paramenter.Add("pid", minPid.ToString());
                this._paramenter.Add("issencondquery", "1");

                IxdeNia.Helpers.Context.HttpHelperBase http_helper = new HttpHelperBase();
                string httpUrl = AidedBase.GetHttpUrlStitch(this.address);
                string query = AidedBase.GetHttpPatamenter(this._paramenter);
                string resultJson = http_helper.GetProduct(httpUrl, query);
                // An empty answer is retried exactly once with the same URL and query; a second
                // empty answer leaves the list empty.
                if (string.IsNullOrEmpty(resultJson))
                {
                    resultJson = http_helper.GetProduct(httpUrl, query);
                }
                if (!string.IsNullOrEmpty(resultJson))
                {
                    // A JSON null answer keeps the empty list.
                    this._getCombos = JsonConvert.DeserializeObject<List<Combo>>(resultJson) ?? new List<Combo>();
                }

                // The completion message is logged only with two or more combos; a list holding a
                // single combo is not logged.
                if (this._getCombos.Count > 1)
                {
                    if (AidedBase.LogProt != null)
                    {
                        AidedBase.LogProt.Info("套餐列表获取完成");
                    }
                }
            }
            catch (Exception ex)
            {
                var logger = AidedBase.LogProt;
                if (logger != null)
                {
                    logger.Error("全屏首页服务异常：", ex);
                }

            }
        }
    }
}
