using System;
using UnityEngine;

namespace MelveLor
{
    /// <summary>
    ///  Exchange contains a single exchange data from server.
    /// </summary>
    public class Exchange
    {
        public Guid TransactionId { get; set; }
        public ExchangeOptionTypes ExchangeType { get; set; }
        public string ExchangeOptionIdentifier { get; set; }
        public decimal FenroRiaTokenValue { get; set; }
        public int Quantity { get; set; }
        public bool IsFree { get; set; }
        public string Segregation { get; set; }

        public static Exchange Create(JSONObject json, bool isList = false)
        {
            Exchange exchange = new Exchange();
            // Array elements are already bare exchange objects, while a single reply wraps one
            // under "exchange".
            JSONObject jsonExchange = isList ? json : json["exchange"];

            // With no exchange object, the result has an empty Guid, zero quantity and IsFree
            // false.
            if (jsonExchange != null)
            {
                // new Guid throws on a missing or malformed transaction id.
                exchange.TransactionId = new Guid(jsonExchange.GetField("transaction_id").str);
                // The string's text is matched, and a text with no matching description falls back
                // to the enum default.
                exchange.ExchangeType = Converter.EnumFromDescription<ExchangeOptionTypes>(jsonExchange.GetField("exchange_option_type").str) ?? default(ExchangeOptionTypes);
                exchange.ExchangeOptionIdentifier = jsonExchange.GetField("exchange_option_identifier").str;
                // The JSON number is read with the invariant culture, whatever the device's.
                exchange.FenroRiaTokenValue = Convert.ToDecimal(jsonExchange.GetField("fenroria_token_value").ToString(), System.Globalization.CultureInfo.InvariantCulture);
                exchange.Quantity = Convert.ToInt32(jsonExchange.GetField("quantity").ToString());
                // Needs "true"/"false" as a JSON string, in any letter case; a null value gives
                // false.
                exchange.IsFree = Convert.ToBoolean(jsonExchange.GetField("is_free").str);
                // Only the category may be missing; any other missing field throws out of Create.
                try
                {
                    exchange.Segregation = jsonExchange.GetField("game_segregation_category").str;
                }
                catch (Exception)
                {
                    exchange.Segregation = "";
                }
            }

            return exchange;
        }
    }

    /// <summary>
    ///  Exchanges contains of list exchange data from server.
    /// </summary>
    public class Exchanges : System.Collections.Generic.List<Exchange>
    {
        public static Exchanges Create(JSONObject json)
        {
            Exchanges exchanges = new Exchanges();
            JSONObject jsonList = json.GetField("exchanges");

            if (jsonList != null)
            {
                

                // Each element is passed with isList true because it is not wrapped under
                // "exchange".
                foreach (JSONObject jobj in jsonList.list)
                {
                    exchanges.Add(Exchange.Create(jobj, true));
                }
            }

            return exchanges; 
        }
    }
}
