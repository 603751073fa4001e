/*
 * Exchanges special-hero points through the server. When the CastleRushService point total reaches
 * the exchange cost, it sends ExchangeHeroRequest. After the call succeeds, it mails one summon
 * ticket per exchange ticket id and then reports success. Otherwise it reports a not-enough-points
 * error and makes no API call.
 */
using com.lanbeto.aya2.flatbuffers.common;

public class ExchangeHeroAction : UserAction
{
    public ExchangeHeroAction()
    {
    }

    protected override void OnExecute()
    {
        var point = Service<CastleRushService>.Instance.GetSpecialHeroPoint();
        var pointExchange = Service<CastleRushService>.Instance.GetSpecialHeroPointExchange();
        // Equal values pass, e.g. 100 points against a cost of 100.
        if (point >= pointExchange)
        {
            var request = new ExchangeHeroRequest();
            this.CallApi(request, () =>
            {
                foreach (var ticketId in Service<CastleRushService>.Instance.GetExchangeTickets())
                {
                    Service<RewardService>.Instance.SendSummonTicket(ticketId, MailSenderType.CastleRushExchange7Ks, string.Empty);
                }
                
                this.OnSuccess(Localize.Get("CastleRushExchangeSuccess"));
            }, null);
        }
        else
        {
            this.OnError(Localize.Get("CastleRushExchangeNotEnoughPoint"), null);
        }
    }
}
