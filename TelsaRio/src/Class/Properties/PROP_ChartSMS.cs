/*
 * Holds a single string array, created in the constructor with a length taken from a constant
 * lookup call, so every slot starts as null until it is filled.
 */
using Newtonsoft.Json.Linq;
using System;

namespace TelsaRio.Class.Properties
{
    public class PROP_ChartSMS
    {
        public PROP_ChartSMS()
        {
            ChartSMSAry = new string[A.ObfuscatedConstants.GetInt32(247346)];
        }

        private String[] ChartSMSAry_;

        public String[] ChartSMSAry
        {
            get
            {
                return ChartSMSAry_;
            }
            // The setter replaces the whole array, so its length can differ from the one set in
            // the constructor.
            set
            {
                ChartSMSAry_ = value;
            }
        }
    }
}
