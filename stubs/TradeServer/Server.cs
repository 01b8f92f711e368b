/*
 * 交易所后台的替身(stand-in of the exchange's back end)：TradeMessage SOAP 服务(HTTP) + 下单 Socket，
 * 只供在本机运行、测试 StockApp 客户端。只听本机回环地址，状态只放在内存里，
 * 开盘数据读自 Data/ 下的文本文件(users.txt 交易商，offers.txt 报盘，prices.txt 基准价，
 * Catalogue.txt 商品目录即 StockApp 自己的数据文件)。
 *
 * ===================== 记录格式 =====================
 * 字段以 # 分隔，每条记录以 @ 结尾(90005、90007 只有一条，不带 @)，下标从 0 起。
 * 请求 arg0 = AES("900xx#…")；"加密"的应答是 AES 密文，"明文"的应答不加密(客户端读的方式)。
 * 数量以报盘单位计(单位为 1 时是吨，25 时是 25 吨/柜)，金额 = 价格 × 数量 × 单位。
 * 编号：竞价报盘 P…，协议报盘 X…，成交 C…，议价 Y…，订货 H…
 *
 * 90001#  贸易汇总行情，明文，每个 商品代码+地区 一条
 *   0 品种  1 牌号(型号)  2 地区  3 最新价  4 涨跌  5 基准价  6 名称  7 最高价  8 最后成交时间
 *   9 最低价  10 成交量(吨)  11 订货量(未成交的报盘，吨)  12 最高买价  13 最低卖价  14 品牌
 * 90002#类别代码或all  竞价报盘，明文
 *   0 报盘号  1 代码(SJS+5位商品代码)  2 剩余数量  3 价格  4 交收地(地区-交收地)  5 买卖  6 交收日期
 *   7 名称  8 牌号  9 品牌  10 订立/转让  11 单位  12 品种代码(1000xx)  13 挂单时间  14 品种
 *   15 支付方式  16 公司名称
 * 90003#…  协议报盘，明文：0～11 同 90002，12 品种代码  13 品种  14 支付方式  15 公司名称
 * 90004#用户#密码  别人对本用户协议报盘的议价，加密
 *   0 协议报盘号  1 议价号  2 数量  3 价格  4 状态(未成交/已成交/已拒绝/已撤单)  5 议价方公司
 * 90005#用户#密码  资金，加密，一条(用户或密码不对时为空)
 *   0 用户  1 绑定状态(未绑定机器/已绑定机器)  2 公司代码  3 公司名称  4 资金余额  5 保证金  6 可用资金  7 日期  8 浮动盈亏
 * 90007#…  指数，明文，一条：0 指数  1 订货量(吨)  2 今日成交量(吨)  3 时间
 * 90008#用户#密码  本用户未成交的竞价委托，加密
 *   0 委托号  1 买卖  2 剩余数量  3 交收地  4 价格  5 名称  6 委托数量  7 商品代码  8 牌号  9 品牌
 *   10 可用转让量(转让委托的剩余)  11 可用订货量(订立委托的剩余)  12 单位  13 交收日期  14 代码  15 品种
 * 90010#用户#密码  本用户的成交，加密
 *   0 成交号  1 买卖  2 数量  3 价格  4 名称  5 交收地  6 交收日期  7 成交时间  8 商品代码  9 牌号
 *   10 品牌  11 金额  12 成交号  13 成交号  14 对方公司  15 报盘号(P 开头为竞价)  16 品种  17 单位
 *   18 支付方式  19 订立/转让
 * 90011#用户#密码  本用户的订货(持有量不为 0)，加密
 *   0 订货号  1 用户  2 名称  3 订货数量  4 价格  5 单位  6 交收日期  7 交收地  8 买卖  9 货款
 *   10 状态(未交收/已到交收日)  11 成交日期  12 成交号  13 商品代码(竞价为 5 位代码，协议为 SJS+代码)
 *   14 报盘号(P 开头为竞价)  15 可转让数量  16 品牌  17 浮动盈亏  18 最新价  19 品种  20 支付方式
 *   21 牌号  22 牌号  23 对方公司
 * 90013#用户#密码  本用户未成交的协议委托，加密
 *   0～13 同 90003  14 状态(未结算)  15 已成交数量  16 支付方式  17 待确认的议价笔数
 * 90014#用户#密码  本用户发出的议价，加密
 *   0 协议报盘号  1 议价号  2 数量  3 价格  4 交收地  5 报盘的买卖  6 交收日期  7 状态  8 牌号
 *   9 代码  10 支付方式  11 单位  12 品种  13 议价时间  14 议价号
 * 90009#用户#密码#起#止  资金报表，加密，有资金变动的每天一条
 *   0 用户  1 公司代码  2 公司名称  3 上日余额  4 入金  5 出金  6 货款收入  7 货款支出  8 当日余额
 *   9 买入笔数  10 买入吨数  11 买入金额  12 卖出笔数  13 卖出吨数  14 卖出金额  15 当日净额
 *   16 期初资金  17 币种  18 日期
 * 90015#用户#密码#起#止  成交报表，加密
 *   0 成交号  1 成交时间  2 买卖  3 代码  4 名称  5 牌号  6 品牌  7 数量(吨)  8 价格  9 金额
 *   10 交收地  11 交收日期  12 单位  13 竞价/协议
 * 90016#用户#密码#起#止  订货表(这几天成交得到的订货)，加密
 *   0 订货号  1 名称  2 订货数量(吨)  3 价格  4 交收日期  5 买卖  6 货款  7 交收地  8 竞价/协议
 *   9 商品代码  10 单位  11 支付方式  12 品种  13 牌号
 * 90017#用户#密码#起#止  交收表(交收日期在这几天的订货)，加密
 *   0 订货号  1 商品代码  2 名称  3 买卖  4 数量(吨)  5 价格  6 货款  7 交收日期  8 交收地
 *   9 状态(待交收/已转让)  10 支付方式  11 公司名称
 *
 * Socket：一行命令(UTF-8，\n 结尾)，回一行中文应答后关闭。命令末尾是 #用户#密码MD5。
 *   2商品代码#用户#代码#数量#价格#…#交收地#买卖#交收日期#未结算#单位#订立#0#…#1#支付方式#品种  竞价挂单
 *   2订货号#用户#代码#数量#价格#交收日期#交收地#买卖#交收日期#未结算#单位#转让#订货号#…  订货转让挂单
 *   genal品种#买卖#地区#交收月份#价格#数量#单位#用户#订立/转让#型号  通用挂单(竞价)
 *   4买卖#报盘号#…#用户#价格#数量#单位#…  竞价(立即成交)；settle买卖#… 同，以订货转让
 *   3买卖#代码#名称#订立#…#交收地#交收日期#用户#价格#数量#单位#0#0#支付方式#品种  协议挂单
 *   3买卖#代码#名称#转让#…#用户#价格#数量#单位#订货号#…  订货转让为协议挂单
 *   5买卖#协议报盘号#…#用户#价格#数量#单位#…  议价(等报盘方确认)；xy买卖#… 同，以订货转让
 *   6用户#密码#委托号  撤竞价委托      8用户#密码#委托号  撤协议委托
 *   7#议价号#用户#密码#同意  同意议价(成交)
 *   9用户#密码#议价号#拒绝  报盘方拒绝议价；9用户#密码#议价号[#撤单]  议价方撤销议价
 *   up用户#旧密码#新密码  改密码("密码修改成功…")     bind用户#密码#本机识别码  绑定本机
 *   clearbind用户#密码  解除绑定
 *   bank#用户#密码  银行托管余额，应答 帐号#席位号#公司名称#余额#查询时间(用户不对时为空行)
 *   bankmoney入金/出金#金额#用户#密码  银行与交易帐户之间转帐
 * 只有两条指令末尾不带密码，只认第 8 项的用户："询价"按钮的 4…#O#O(14 项)，"重新下单"按钮的 5…(12 项)。
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;
using StockApp.tools;

namespace TradeServer
{
    /// <summary>
    /// 交易所后台的替身
    /// </summary>
    public class Server
    {
        /// <summary>
        /// 客户端的 AES 密钥
        /// </summary>
        private const string KEY = "YOUR_AES_KEY_16B";
        /// <summary>
        /// 委托冻结的保证金比例
        /// </summary>
        private const double MARGIN_RATE = 0.1;

        private string dataDir;
        private object locker = new object();
        private HttpListener http;
        private TcpListener tcp;

        private List<User> users = new List<User>();
        private List<Goods> goods = new List<Goods>();
        private List<Price> prices = new List<Price>();
        private List<Offer> offers = new List<Offer>();
        private List<Bid> bids = new List<Bid>();
        private List<Deal> deals = new List<Deal>();
        private List<Holding> holds = new List<Holding>();
        private List<Flow> flows = new List<Flow>();
        private int seq = 0;

        /// <summary>
        /// 读入开盘数据
        /// </summary>
        /// <param name="dataDir">数据目录(Catalogue.txt、users.txt、offers.txt、prices.txt)</param>
        public Server(string dataDir)
        {
            this.dataDir = dataDir;
            foreach (string[] f in ReadData("Catalogue.txt"))
            {
                if (f[0] == "商品")
                {
                    goods.Add(new Goods { Category = f[1], TypeCode = f[2], Name = f[3], Model = f[4], Brand = f[5], Code = f[6] });
                }
            }
            foreach (string[] f in ReadData("users.txt"))
            {
                users.Add(new User { Name = f[0], Pass = f[1], CompanyCode = f[2], CompanyName = f[3], Opening = Num(f[4]), Bank = Num(f[5]) });
            }
            foreach (string[] f in ReadData("prices.txt"))
            {
                prices.Add(new Price { Code = f[0], Area = f[1], Base = Num(f[2]) });
            }
            foreach (string[] f in ReadData("offers.txt"))
            {
                Offer o = NewOffer(f[0], f[1], f[3], Num(f[4]), Num(f[5]), "订立", "");
                o.SetGoods(FindGoods(f[2]));
                o.Place = f[6];
                o.Date = DateTime.Today.AddDays(int.Parse(f[7])).ToString("yyyy-MM-dd");
                o.Unit = f[8];
                o.Payment = f[9];
            }
        }

        /// <summary>
        /// 回到开盘数据，服务不停(测试一个接一个地用同一个服务：Mono 的 HttpListener 在同一端口上反复关了又开，会不再听)
        /// </summary>
        public void Reset()
        {
            Server fresh = new Server(dataDir);
            lock (locker)
            {
                users = fresh.users;
                goods = fresh.goods;
                prices = fresh.prices;
                offers = fresh.offers;
                bids = fresh.bids;
                deals = fresh.deals;
                holds = fresh.holds;
                flows = fresh.flows;
                seq = fresh.seq;
            }
        }

        /// <summary>
        /// 在本机回环地址上开始服务
        /// </summary>
        public void Start(int httpPort, int socketPort)
        {
            http = new HttpListener();
            http.Prefixes.Add("http://127.0.0.1:" + httpPort + "/");
            http.Start();
            tcp = new TcpListener(IPAddress.Loopback, socketPort);
            tcp.Start();
            Thread t1 = new Thread(new ThreadStart(HttpLoop));
            t1.IsBackground = true;
            t1.Start();
            Thread t2 = new Thread(new ThreadStart(SocketLoop));
            t2.IsBackground = true;
            t2.Start();
        }

        #region HTTP：TradeMessage 与银行页面

        private void HttpLoop()
        {
            while (true)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = http.GetContext();
                }
                catch
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(new WaitCallback(HandleHttp), ctx);
            }
        }

        private void HandleHttp(object state)
        {
            HttpListenerContext ctx = (HttpListenerContext)state;
            string path = ctx.Request.Url.AbsolutePath;
            try
            {
                if (ctx.Request.HttpMethod == "POST" && path == "/TradeMessage")
                {
                    string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(body);
                    XmlNode arg0 = doc.SelectSingleNode("//*[local-name()='arg0']");
                    string answer = TradeMessage(arg0 == null ? "" : arg0.InnerText);
                    string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>"
                        + "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                        + "<TradeMessageResponse xmlns=\"http://WebService/\"><return>" + SecurityElement.Escape(answer) + "</return></TradeMessageResponse>"
                        + "</soap:Body></soap:Envelope>";
                    Reply(ctx, 200, "text/xml; charset=utf-8", xml);
                }
                else if (ctx.Request.HttpMethod == "GET" && path == "/abc")
                {
                    Reply(ctx, 200, "text/html; charset=utf-8", AbcPage());
                }
                else
                {
                    Reply(ctx, 404, "text/plain; charset=utf-8", "没有这个地址");
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                try
                {
                    Reply(ctx, 500, "text/plain; charset=utf-8", "服务器错误");
                }
                catch { }
            }
        }

        private void Reply(HttpListenerContext ctx, int status, string type, string text)
        {
            byte[] data = new UTF8Encoding(false).GetBytes(text);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = type;
            ctx.Response.ContentLength64 = data.Length;
            ctx.Response.OutputStream.Write(data, 0, data.Length);
            ctx.Response.OutputStream.Close();
        }

        /// <summary>
        /// 农行银期转账页面(客户端 ABCIE 窗口打开的地址)
        /// </summary>
        private string AbcPage()
        {
            lock (locker)
            {
                return "<html><head><meta charset=\"utf-8\"><title>中国农业银行 银期转账</title></head><body>"
                    + "<h3>中国农业银行 银期转账</h3>"
                    + "<p>签约交易商：" + users.Count + " 户</p>"
                    + "<p>出入金请在交易客户端的“资金帐户”中办理。</p>"
                    + "<p>" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "</p>"
                    + "</body></html>";
            }
        }

        /// <summary>
        /// TradeMessage(arg0)：解密请求，按代码给出数据
        /// </summary>
        public string TradeMessage(string arg0)
        {
            string[] f = AESHelper.Decrypt(arg0, KEY).Split('#');
            lock (locker)
            {
                switch (f[0])
                {
                    case "90001": return SumHq();
                    case "90002": return AuctionOffers(f.Length > 1 ? f[1] : "all");
                    case "90003": return ArgemOffers();
                    case "90007": return IndexLine();
                }
                User u = f.Length > 2 ? Login(f[1], f[2]) : null;
                string text = "";
                if (u != null)
                {
                    DateTime d1 = f.Length > 3 ? Day(f[3]) : DateTime.MinValue;
                    DateTime d2 = f.Length > 4 ? Day(f[4]) : DateTime.MinValue;
                    switch (f[0])
                    {
                        case "90004": text = BidsOnMine(u); break;
                        case "90005": text = Funds(u); break;
                        case "90008": text = UserOrders(u); break;
                        case "90009": text = FundsReport(u, d1, d2); break;
                        case "90010": text = UserDeals(u); break;
                        case "90011": text = UserHolds(u); break;
                        case "90013": text = UserArgemOrders(u); break;
                        case "90014": text = UserBids(u); break;
                        case "90015": text = DealsReport(u, d1, d2); break;
                        case "90016": text = HoldsReport(u, d1, d2); break;
                        case "90017": text = SettleReport(u, d1, d2); break;
                    }
                }
                return AESHelper.Encrypt(text, KEY);
            }
        }

        #endregion

        #region 数据(900xx)

        private string SumHq()
        {
            StringBuilder sb = new StringBuilder();
            foreach (Price p in prices)
            {
                Goods g = FindGoods(p.Code);
                double last = p.Base, high = 0, low = 0, volume = 0, open = 0, bid = 0, ask = 0;
                string time = "--";
                foreach (Deal d in deals)
                {
                    if (d.Offer.Code == p.Code && Area(d.Offer.Place) == p.Area)
                    {
                        last = d.Price;
                        time = d.Time.ToString("HH:mm:ss");
                        if (d.Time.Date == DateTime.Today)
                        {
                            if (high == 0 || d.Price > high) high = d.Price;
                            if (low == 0 || d.Price < low) low = d.Price;
                            volume += Tons(d.Offer, d.Qty);
                        }
                    }
                }
                foreach (Offer o in OpenOffers(null, null))
                {
                    if (o.Code == p.Code && Area(o.Place) == p.Area)
                    {
                        open += Tons(o, o.Left);
                        if (o.Direction == "买入" && o.Price > bid) bid = o.Price;
                        if (o.Direction == "卖出" && (ask == 0 || o.Price < ask)) ask = o.Price;
                    }
                }
                if (high == 0) high = last;
                if (low == 0) low = last;
                sb.Append(Rec(g.Category, g.Model, p.Area, N(last), N(last - p.Base), N(p.Base), g.Name, N(high), time,
                    N(low), N(volume), N(open), N(bid), N(ask), g.Brand));
            }
            return sb.ToString();
        }

        private string AuctionOffers(string type)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Offer o in OpenOffers("竞价", null))
            {
                if (type == "all" || type == o.TypeCode)
                {
                    sb.Append(Rec(OfferFields(o), o.TypeCode, o.Time.ToString("HH:mm:ss"), o.Category, o.Payment, Company(o.Owner)));
                }
            }
            return sb.ToString();
        }

        private string ArgemOffers()
        {
            StringBuilder sb = new StringBuilder();
            foreach (Offer o in OpenOffers("协议", null))
            {
                sb.Append(Rec(OfferFields(o), o.TypeCode, o.Category, o.Payment, Company(o.Owner)));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 报盘的 0～11 项
        /// </summary>
        private string OfferFields(Offer o)
        {
            return Join(o.Id, o.CodeName, N(o.Left), N(o.Price), o.Place, o.Direction, o.Date, o.Name, o.Model, o.Brand, o.Settle, o.Unit);
        }

        private string BidsOnMine(User u)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Offer o in OpenOffers("协议", u.Name))
            {
                foreach (Bid b in bids)
                {
                    if (b.Offer == o)
                    {
                        sb.Append(Rec(o.Id, b.Id, N(b.Qty), N(b.Price), b.Status, Company(b.User)));
                    }
                }
            }
            return sb.ToString();
        }

        private string Funds(User u)
        {
            return Join(u.Name, u.Mac == "" ? "未绑定机器" : "已绑定机器", u.CompanyCode, u.CompanyName, N(Balance(u)), N(Caution(u)), N(Balance(u) - Caution(u)),
                DateTime.Today.ToString("yyyy-MM-dd"), N(FloatPL(u)));
        }

        private string IndexLine()
        {
            double last = 0, bases = 0, open = 0, volume = 0;
            foreach (Price p in prices)
            {
                last += Latest(p.Code, p.Area, p.Base);
                bases += p.Base;
            }
            foreach (Offer o in OpenOffers(null, null))
            {
                open += Tons(o, o.Left);
            }
            foreach (Deal d in deals)
            {
                if (d.Time.Date == DateTime.Today) volume += Tons(d.Offer, d.Qty);
            }
            return Join(bases == 0 ? "0" : (1000 * last / bases).ToString("0.00", CultureInfo.InvariantCulture), N(open), N(volume),
                DateTime.Now.ToString("HH:mm:ss"));
        }

        private string UserOrders(User u)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Offer o in OpenOffers("竞价", u.Name))
            {
                sb.Append(Rec(o.Id, o.Direction, N(o.Left), o.Place, N(o.Price), o.Name, N(o.Qty), o.Code, o.Model, o.Brand,
                    o.Settle == "转让" ? N(o.Left) : "0", o.Settle == "订立" ? N(o.Left) : "0", o.Unit, o.Date, o.CodeName, o.Category));
            }
            return sb.ToString();
        }

        private string UserDeals(User u)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Deal d in deals)
            {
                if (d.Buyer == u.Name || d.Seller == u.Name)
                {
                    Offer o = d.Offer;
                    bool buy = d.Buyer == u.Name;
                    sb.Append(Rec(d.Id, buy ? "买入" : "卖出", N(d.Qty), N(d.Price), o.Name, o.Place, o.Date, d.Time.ToString("yyyy-MM-dd HH:mm:ss"),
                        o.Code, o.Model, o.Brand, N(Amount(o, d.Qty, d.Price)), d.Id, d.Id, Company(buy ? d.Seller : d.Buyer), o.Id,
                        o.Category, o.Unit, o.Payment, buy ? d.BuyerSettle : d.SellerSettle));
                }
            }
            return sb.ToString();
        }

        private string UserHolds(User u)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Holding h in holds)
            {
                if (h.User == u.Name && h.Left > 0)
                {
                    Offer o = h.Offer;
                    sb.Append(Rec(h.Id, h.User, o.Name, N(h.Left), N(h.Price), o.Unit, o.Date, o.Place, h.Direction, N(Amount(o, h.Left, h.Price)),
                        Day(o.Date) < DateTime.Today ? "已到交收日" : "未交收", h.Time.ToString("yyyy-MM-dd"), h.Deal.Id, o.Market == "竞价" ? o.Code : o.CodeName, o.Id,
                        N(Transferable(h)), o.Brand, N(HoldPL(h)), N(Latest(o.Code, Area(o.Place), h.Price)), o.Category, o.Payment,
                        o.Model, o.Model, Company(h.Deal.Buyer == u.Name ? h.Deal.Seller : h.Deal.Buyer)));
                }
            }
            return sb.ToString();
        }

        private string UserArgemOrders(User u)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Offer o in OpenOffers("协议", u.Name))
            {
                int waiting = 0;
                foreach (Bid b in bids)
                {
                    if (b.Offer == o && b.Status == "未成交") waiting++;
                }
                sb.Append(Rec(OfferFields(o), o.TypeCode, o.Category, "未结算", N(o.Qty - o.Left), o.Payment, waiting.ToString()));
            }
            return sb.ToString();
        }

        private string UserBids(User u)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Bid b in bids)
            {
                if (b.User == u.Name)
                {
                    Offer o = b.Offer;
                    sb.Append(Rec(o.Id, b.Id, N(b.Qty), N(b.Price), o.Place, o.Direction, o.Date, b.Status, o.Model, o.CodeName,
                        o.Payment, o.Unit, o.Category, b.Time.ToString("yyyy-MM-dd HH:mm:ss"), b.Id));
                }
            }
            return sb.ToString();
        }

        private string FundsReport(User u, DateTime d1, DateTime d2)
        {
            StringBuilder sb = new StringBuilder();
            for (DateTime day = d1; day <= d2 && day <= DateTime.Today; day = day.AddDays(1))
            {
                double before = u.Opening, into = 0, outof = 0, income = 0, pay = 0;
                bool moved = false;
                foreach (Flow fl in flows)
                {
                    if (fl.User != u.Name) continue;
                    if (fl.Time.Date < day) before += fl.Amount;
                    if (fl.Time.Date != day) continue;
                    moved = true;
                    if (fl.Kind == "入金") into += fl.Amount;
                    if (fl.Kind == "出金") outof -= fl.Amount;
                    if (fl.Kind == "货款收入") income += fl.Amount;
                    if (fl.Kind == "货款支出") pay -= fl.Amount;
                }
                if (!moved) continue;
                int buys = 0, sells = 0;
                double buyTons = 0, sellTons = 0, buyAmount = 0, sellAmount = 0;
                foreach (Deal d in deals)
                {
                    if (d.Time.Date != day) continue;
                    if (d.Buyer == u.Name)
                    {
                        buys++;
                        buyTons += Tons(d.Offer, d.Qty);
                        buyAmount += Amount(d.Offer, d.Qty, d.Price);
                    }
                    if (d.Seller == u.Name)
                    {
                        sells++;
                        sellTons += Tons(d.Offer, d.Qty);
                        sellAmount += Amount(d.Offer, d.Qty, d.Price);
                    }
                }
                double net = into - outof + income - pay;
                sb.Append(Rec(u.Name, u.CompanyCode, u.CompanyName, N(before), N(into), N(outof), N(income), N(pay), N(before + net),
                    buys.ToString(), N(buyTons), N(buyAmount), sells.ToString(), N(sellTons), N(sellAmount), N(net), N(u.Opening), "人民币",
                    day.ToString("yyyy-MM-dd")));
            }
            return sb.ToString();
        }

        private string DealsReport(User u, DateTime d1, DateTime d2)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Deal d in deals)
            {
                if ((d.Buyer == u.Name || d.Seller == u.Name) && d.Time.Date >= d1 && d.Time.Date <= d2)
                {
                    Offer o = d.Offer;
                    sb.Append(Rec(d.Id, d.Time.ToString("yyyy-MM-dd HH:mm:ss"), d.Buyer == u.Name ? "买入" : "卖出", o.CodeName, o.Name, o.Model, o.Brand,
                        N(Tons(o, d.Qty)), N(d.Price), N(Amount(o, d.Qty, d.Price)), o.Place, o.Date, "吨", o.Market));
                }
            }
            return sb.ToString();
        }

        private string HoldsReport(User u, DateTime d1, DateTime d2)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Holding h in holds)
            {
                if (h.User == u.Name && h.Time.Date >= d1 && h.Time.Date <= d2)
                {
                    Offer o = h.Offer;
                    sb.Append(Rec(h.Id, o.Name, N(Tons(o, h.Qty)), N(h.Price), o.Date, h.Direction, N(Amount(o, h.Qty, h.Price)), o.Place, o.Market,
                        o.Code, o.Unit, o.Payment, o.Category, o.Model));
                }
            }
            return sb.ToString();
        }

        private string SettleReport(User u, DateTime d1, DateTime d2)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Holding h in holds)
            {
                DateTime date = Day(h.Offer.Date);
                if (h.User == u.Name && date >= d1 && date <= d2)
                {
                    Offer o = h.Offer;
                    sb.Append(Rec(h.Id, o.Code, o.Name, h.Direction, N(Tons(o, h.Left)), N(h.Price), N(Amount(o, h.Left, h.Price)), o.Date,
                        o.Place, h.Left > 0 ? "待交收" : "已转让", o.Payment, u.CompanyName));
                }
            }
            return sb.ToString();
        }

        #endregion

        #region Socket：下单指令

        private void SocketLoop()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = tcp.AcceptTcpClient();
                }
                catch
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(new WaitCallback(HandleSocket), client);
            }
        }

        private void HandleSocket(object state)
        {
            TcpClient client = (TcpClient)state;
            try
            {
                client.ReceiveTimeout = 5000;
                NetworkStream ns = client.GetStream();
                string line = new StreamReader(ns, Encoding.UTF8).ReadLine();
                string answer = Command(line == null ? "" : line.TrimEnd('\r'));
                byte[] data = new UTF8Encoding(false).GetBytes(answer + "\n");
                ns.Write(data, 0, data.Length);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
            finally
            {
                client.Close();
            }
        }

        /// <summary>
        /// 执行一条 Socket 指令，返回一行应答
        /// </summary>
        public string Command(string line)
        {
            string[] f = line.Split('#');
            lock (locker)
            {
                if (line.StartsWith("genal")) return CmdGeneral(f);
                if (line.StartsWith("settle")) return CmdAuctionBid(f, f[0].Substring(6), true);
                if (line.StartsWith("xy")) return CmdBargain(f, f[0].Substring(2), true);
                if (line.StartsWith("up")) return CmdPassword(f);
                if (line.StartsWith("bind")) return CmdBind(f, true);
                if (line.StartsWith("clearbind")) return CmdBind(f, false);
                if (line.StartsWith("bankmoney")) return CmdBankTransfer(f);
                if (line.StartsWith("bank")) return CmdBankBalance(f);
                if (line.StartsWith("2")) return CmdOrder(f);
                if (line.StartsWith("3")) return CmdArgemOrder(f);
                if (line.StartsWith("4")) return CmdAuctionBid(f, f[0].Substring(1), false);
                if (line.StartsWith("5")) return CmdBargain(f, f[0].Substring(1), false);
                if (line.StartsWith("6")) return CmdCancel(f, "竞价");
                if (line.StartsWith("7")) return CmdAccept(f);
                if (line.StartsWith("8")) return CmdCancel(f, "协议");
                if (line.StartsWith("9")) return CmdRejectBid(f);
                return "无法识别的指令";
            }
        }

        /// <summary>
        /// 竞价挂单(2…)：新挂单，或把订货转让
        /// </summary>
        private string CmdOrder(string[] f)
        {
            User u = Login(f);
            if (u == null) return "用户名或密码错误";
            if (f.Length < 18) return "指令格式错误";
            string dir = f[7];
            double qty = Num(f[3]), price = Num(f[4]);
            if (dir != "买入" && dir != "卖出") return "请选择买卖方向";
            if (qty <= 0 || price <= 0) return "数量和价格必须大于0";
            if (f[11] == "转让")
            {
                Holding h = FindHolding(u, f[12]);
                if (h == null) return "没有该订货，不能转让";
                if (dir == h.Direction) return "转让的买卖方向必须与订货相反";
                if (qty > Transferable(h)) return "转让数量超过可转让数量 " + N(Transferable(h));
                Offer t = NewOffer("竞价", u.Name, dir, qty, price, "转让", h.Id);
                t.CopyGoods(h.Offer);
                return "转让挂单成功，委托号：" + t.Id;
            }
            Goods g = FindGoods(f[0].Substring(1));
            if (g == null) return "商品代码不存在";
            double unit = Num(f[10]);
            if (unit <= 0) return "单位不正确";
            if (Balance(u) - Caution(u) < MARGIN_RATE * price * qty * unit) return "可用资金不足，不能挂单";
            Offer o = NewOffer("竞价", u.Name, dir, qty, price, "订立", "");
            o.SetGoods(g);
            o.Place = f[6];
            o.Date = f[8];
            o.Unit = f[10];
            o.Payment = f[15];
            return "挂单成功，委托号：" + o.Id;
        }

        /// <summary>
        /// 通用挂单(genal…)：只定品种、地区、交收月份的竞价挂单
        /// </summary>
        private string CmdGeneral(string[] f)
        {
            User u = Login(f);
            if (u == null) return "用户名或密码错误";
            if (f.Length < 12) return "指令格式错误";
            string dir = f[1];
            double price = Num(f[4]), qty = Num(f[5]), unit = Num(f[6]);
            if (dir != "买入" && dir != "卖出") return "请选择买卖方向";
            if (qty <= 0 || price <= 0 || unit <= 0) return "数量、价格和单位必须大于0";
            Offer o = new Offer { Code = "00000", Category = f[0].Substring(5), Name = f[0].Substring(5), Model = f[9], Brand = "通用", Place = f[2], Date = f[3], Unit = f[6], Payment = "现汇" };
            o.TypeCode = "";
            foreach (Goods g in goods)
            {
                if (g.Category == o.Category.Replace("(通用)", "")) o.TypeCode = g.TypeCode;
            }
            if (f[8] == "转让")
            {
                if (HeldQty(u, Opposite(dir), o) < qty) return "可转让的订货数量不足";
            }
            else if (Balance(u) - Caution(u) < MARGIN_RATE * price * qty * unit)
            {
                return "可用资金不足，不能挂单";
            }
            Offer n = NewOffer("竞价", u.Name, dir, qty, price, f[8] == "转让" ? "转让" : "订立", "");
            n.CopyGoods(o);
            return "通用挂单成功，委托号：" + n.Id;
        }

        /// <summary>
        /// 协议挂单(3…)：新挂单，或把订货转让
        /// </summary>
        private string CmdArgemOrder(string[] f)
        {
            User u = Login(f);
            if (u == null) return "用户名或密码错误";
            if (f.Length < 16) return "指令格式错误";
            string dir = f[0].Substring(1);
            double price = Num(f[9]), qty = Num(f[10]);
            if (dir != "买入" && dir != "卖出") return "请选择买卖方向";
            if (qty <= 0 || price <= 0) return "数量和价格必须大于0";
            if (f[3] == "转让")
            {
                Holding h = FindHolding(u, f[12]);
                if (h == null) return "没有该订货，不能转让";
                if (dir == h.Direction) return "转让的买卖方向必须与订货相反";
                if (qty > Transferable(h)) return "转让数量超过可转让数量 " + N(Transferable(h));
                Offer t = NewOffer("协议", u.Name, dir, qty, price, "转让", h.Id);
                t.CopyGoods(h.Offer);
                return "协议转让挂单成功，委托号：" + t.Id;
            }
            Goods g = FindGoods(f[1].Length > 5 ? f[1].Substring(f[1].Length - 5) : f[1]);
            if (g == null) return "商品代码不存在";
            double unit = Num(f[11]);
            if (unit <= 0) return "单位不正确";
            if (Balance(u) - Caution(u) < MARGIN_RATE * price * qty * unit) return "可用资金不足，不能挂单";
            Offer o = NewOffer("协议", u.Name, dir, qty, price, "订立", "");
            o.SetGoods(g);
            o.Place = f[6];
            o.Date = f[7];
            o.Unit = f[11];
            o.Payment = f[14];
            return "协议挂单成功，委托号：" + o.Id;
        }

        /// <summary>
        /// 对竞价报盘出价(4…，settle… 为以订货转让)：立即成交
        /// </summary>
        private string CmdAuctionBid(string[] f, string dir, bool transfer)
        {
            User u = Login(f);
            //"询价"按钮的指令不带密码，只带用户(第 8 项)
            if (u == null && f.Length == 14 && f[13] == "O") u = FindUser(f[8]);
            if (u == null) return "用户名或密码错误";
            if (f.Length < 12) return "指令格式错误";
            Offer o = FindOffer(f[1], "竞价");
            if (o == null) return "报盘不存在或已成交、撤销";
            if (o.Owner == u.Name) return "不能与自己的报盘成交";
            if (dir != Opposite(o.Direction)) return "买卖方向与报盘不符";
            double price = Num(f[9]), qty = Num(f[10]);
            if (qty <= 0 || price <= 0) return "数量和价格必须大于0";
            if (qty > o.Left) return "数量超过报盘剩余数量 " + N(o.Left);
            if (dir == "买入" && price < o.Price) return "竞价买入价不能低于挂单卖价";
            if (dir == "卖出" && price > o.Price) return "竞价卖出价不能高于挂单买价";
            if (transfer && HeldQty(u, o.Direction, o) < qty) return "可转让的订货数量不足";
            User buyer = dir == "买入" ? u : FindUser(o.Owner);
            if (Balance(buyer) - Caution(buyer) < Amount(o, qty, price)) return "买方可用资金不足";
            Deal d = MakeDeal(o, u.Name, dir, qty, price, transfer);
            return "竞价成交，成交号：" + d.Id + "，数量：" + N(qty) + "，价格：" + N(price);
        }

        /// <summary>
        /// 对协议报盘议价(5…，xy… 为以订货转让)：等报盘方同意或拒绝
        /// </summary>
        private string CmdBargain(string[] f, string dir, bool transfer)
        {
            User u = Login(f);
            //"重新下单"按钮的指令不带密码，只带用户(第 8 项)
            if (u == null && f.Length == 12) u = FindUser(f[8]);
            if (u == null) return "用户名或密码错误";
            if (f.Length < 12) return "指令格式错误";
            Offer o = FindOffer(f[1], "协议");
            if (o == null) return "报盘不存在或已成交、撤销";
            if (o.Owner == u.Name) return "不能对自己的报盘议价";
            if (dir != Opposite(o.Direction)) return "买卖方向与报盘不符";
            double price = Num(f[9]), qty = Num(f[10]);
            if (qty <= 0 || price <= 0) return "数量和价格必须大于0";
            if (qty > o.Left) return "数量超过报盘剩余数量 " + N(o.Left);
            if (transfer)
            {
                if (HeldQty(u, o.Direction, o) < qty) return "可转让的订货数量不足";
            }
            else if (Balance(u) - Caution(u) < MARGIN_RATE * Amount(o, qty, price))
            {
                return "可用资金不足，不能议价";
            }
            Bid b = new Bid { Id = NextId("Y"), Offer = o, User = u.Name, Direction = dir, Qty = qty, Price = price, Transfer = transfer, Status = "未成交", Time = DateTime.Now };
            bids.Add(b);
            return "议价已提交，议价号：" + b.Id + "，等待报盘方确认";
        }

        /// <summary>
        /// 报盘方同意议价(7#议价号#…)：成交
        /// </summary>
        private string CmdAccept(string[] f)
        {
            User u = Login(f);
            if (u == null) return "用户名或密码错误";
            Bid b = FindBid(f[1]);
            if (b == null) return "议价不存在";
            if (b.Status != "未成交") return "该议价" + b.Status + "，不能再确认";
            Offer o = b.Offer;
            if (o.Owner != u.Name) return "只有报盘方可以确认议价";
            if (o.Cancelled || o.Left <= 0) return "报盘已成交或已撤销";
            double qty = Math.Min(b.Qty, o.Left);
            if (b.Transfer && HeldQty(FindUser(b.User), o.Direction, o) < qty) return "议价方可转让的订货数量不足";
            User buyer = b.Direction == "买入" ? FindUser(b.User) : u;
            double avail = Balance(buyer) - Caution(buyer);
            if (buyer.Name == b.User && !b.Transfer) avail += MARGIN_RATE * Amount(o, b.Qty, b.Price);
            if (avail < Amount(o, qty, b.Price)) return "买方可用资金不足";
            b.Status = "已成交";
            Deal d = MakeDeal(o, b.User, b.Direction, qty, b.Price, b.Transfer);
            return "议价成交，成交号：" + d.Id + "，数量：" + N(qty) + "，价格：" + N(b.Price);
        }

        /// <summary>
        /// 9用户#密码#议价号#拒绝：报盘方拒绝；不是"拒绝"时为议价方撤销
        /// </summary>
        private string CmdRejectBid(string[] f)
        {
            User u = Login(f);
            if (u == null) return "用户名或密码错误";
            if (f.Length < 3) return "指令格式错误";
            Bid b = FindBid(f[2]);
            if (b == null) return "议价不存在";
            if (b.Status != "未成交") return "该议价" + b.Status + "，不能再操作";
            if (f.Length > 3 && f[3] == "拒绝")
            {
                if (b.Offer.Owner != u.Name) return "只有报盘方可以拒绝议价";
                b.Status = "已拒绝";
                return "已拒绝议价：" + b.Id;
            }
            if (b.User != u.Name) return "只能撤销自己的议价";
            b.Status = "已撤单";
            return "议价撤单成功：" + b.Id;
        }

        /// <summary>
        /// 撤单(6… 竞价，8… 协议)：6用户#密码#委托号
        /// </summary>
        private string CmdCancel(string[] f, string market)
        {
            User u = Login(f);
            if (u == null) return "用户名或密码错误";
            if (f.Length < 3) return "指令格式错误";
            Offer o = FindOffer(f[2], market);
            if (o == null) return "委托不存在或已成交、撤销";
            if (o.Owner != u.Name) return "只能撤销自己的委托";
            o.Cancelled = true;
            foreach (Bid b in bids)
            {
                if (b.Offer == o && b.Status == "未成交") b.Status = "已撤单";
            }
            return "撤单成功，委托号：" + o.Id;
        }

        /// <summary>
        /// up用户#旧密码#新密码
        /// </summary>
        private string CmdPassword(string[] f)
        {
            User u = Login(f);
            if (u == null) return "用户名或密码错误";
            if (f.Length < 5) return "指令格式错误";
            if (f[1] != u.Pass) return "旧密码不正确";
            if (f[2].Length != 32) return "新密码不正确";
            u.Pass = f[2];
            return "密码修改成功，请用新密码登录";
        }

        /// <summary>
        /// bind用户#密码#本机识别码 绑定本机；clearbind用户#密码 解除绑定
        /// </summary>
        private string CmdBind(string[] f, bool bind)
        {
            User u = Login(f);
            if (u == null) return "用户名或密码错误";
            if (!bind)
            {
                if (u.Mac == "") return "本帐户没有绑定机器";
                u.Mac = "";
                return "解除绑定成功";
            }
            if (f.Length < 5 || f[2] == "") return "没有取得本机识别码，绑定失败";
            u.Mac = f[2];
            return "绑定本机成功";
        }

        /// <summary>
        /// bank#用户#密码：银行托管资金余额
        /// </summary>
        private string CmdBankBalance(string[] f)
        {
            User u = Login(f);
            if (u == null) return "";
            return Join(u.Name, u.CompanyCode, u.CompanyName, N(u.Bank), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        }

        /// <summary>
        /// bankmoney入金#金额#用户#密码(银行转入交易帐户)，bankmoney出金#…(交易帐户转回银行)
        /// </summary>
        private string CmdBankTransfer(string[] f)
        {
            User u = Login(f);
            if (u == null) return "用户名或密码错误";
            if (f.Length < 4) return "指令格式错误";
            string kind = f[0].Substring(9);
            double amount = Num(f[1]);
            if (amount <= 0) return "请输入正确的金额";
            if (kind == "入金")
            {
                if (amount > u.Bank) return "银行托管余额不足";
                u.Bank -= amount;
                flows.Add(new Flow { User = u.Name, Kind = "入金", Amount = amount, Time = DateTime.Now });
                return "入金成功：" + N(amount) + " 元";
            }
            if (kind == "出金")
            {
                if (amount > Balance(u) - Caution(u)) return "可用资金不足";
                u.Bank += amount;
                flows.Add(new Flow { User = u.Name, Kind = "出金", Amount = -amount, Time = DateTime.Now });
                return "出金成功：" + N(amount) + " 元";
            }
            return "请选择入金或出金";
        }

        #endregion

        #region 成交与资金

        /// <summary>
        /// 成交：报盘数量减少，双方得到成交、订货(转让的一方订货减少)，货款从买方转到卖方
        /// </summary>
        private Deal MakeDeal(Offer o, string bidder, string bidderDir, double qty, double price, bool bidderCloses)
        {
            o.Left -= qty;
            Deal d = new Deal { Id = NextId("C"), Offer = o, Qty = qty, Price = price, Time = DateTime.Now };
            bool bidderBuys = bidderDir == "买入";
            d.Buyer = bidderBuys ? bidder : o.Owner;
            d.Seller = bidderBuys ? o.Owner : bidder;
            d.BuyerSettle = (bidderBuys ? bidderCloses : o.Settle == "转让") ? "转让" : "订立";
            d.SellerSettle = (bidderBuys ? o.Settle == "转让" : bidderCloses) ? "转让" : "订立";
            deals.Add(d);
            double amount = Amount(o, qty, price);
            flows.Add(new Flow { User = d.Buyer, Kind = "货款支出", Amount = -amount, Time = d.Time });
            flows.Add(new Flow { User = d.Seller, Kind = "货款收入", Amount = amount, Time = d.Time });
            if (o.Settle == "转让")
            {
                Close(o.Owner, Opposite(o.Direction), o, qty, o.HoldId);
            }
            else
            {
                holds.Add(new Holding { Id = NextId("H"), User = o.Owner, Direction = o.Direction, Offer = o, Deal = d, Qty = qty, Left = qty, Price = price, Time = d.Time });
            }
            if (bidderCloses)
            {
                Close(bidder, o.Direction, o, qty, "");
            }
            else
            {
                holds.Add(new Holding { Id = NextId("H"), User = bidder, Direction = bidderDir, Offer = o, Deal = d, Qty = qty, Left = qty, Price = price, Time = d.Time });
            }
            //新的商品、地区进入汇总行情
            if (FindGoods(o.Code) != null && FindPrice(o.Code, Area(o.Place)) == null)
            {
                prices.Add(new Price { Code = o.Code, Area = Area(o.Place), Base = price });
            }
            return d;
        }

        /// <summary>
        /// 转让：先减指定的订货(holdId)，再按先后减同一商品、交收地、方向的订货
        /// </summary>
        private void Close(string user, string dir, Offer o, double qty, string holdId)
        {
            foreach (Holding h in holds)
            {
                if (qty > 0 && h.Id == holdId)
                {
                    double q = Math.Min(qty, h.Left);
                    h.Left -= q;
                    qty -= q;
                }
            }
            foreach (Holding h in holds)
            {
                if (qty > 0 && h.User == user && h.Direction == dir && SameGoods(h.Offer, o))
                {
                    double q = Math.Min(qty, Transferable(h));
                    h.Left -= q;
                    qty -= q;
                }
            }
        }

        /// <summary>
        /// 同一商品、交收地、方向的订货中可转让的数量
        /// </summary>
        private double HeldQty(User u, string dir, Offer o)
        {
            double sum = 0;
            foreach (Holding h in holds)
            {
                if (h.User == u.Name && h.Direction == dir && SameGoods(h.Offer, o)) sum += Transferable(h);
            }
            return sum;
        }

        /// <summary>
        /// 订货中还没有挂出转让的数量
        /// </summary>
        private double Transferable(Holding h)
        {
            double q = h.Left;
            foreach (Offer o in OpenOffers(null, h.User))
            {
                if (o.HoldId == h.Id) q -= o.Left;
            }
            return q;
        }

        private double Balance(User u)
        {
            double b = u.Opening;
            foreach (Flow fl in flows)
            {
                if (fl.User == u.Name) b += fl.Amount;
            }
            return b;
        }

        /// <summary>
        /// 保证金：未成交的订立委托与议价冻结其金额的 10%
        /// </summary>
        private double Caution(User u)
        {
            double c = 0;
            foreach (Offer o in OpenOffers(null, u.Name))
            {
                if (o.Settle == "订立") c += MARGIN_RATE * Amount(o, o.Left, o.Price);
            }
            foreach (Bid b in bids)
            {
                if (b.User == u.Name && b.Status == "未成交" && !b.Transfer) c += MARGIN_RATE * Amount(b.Offer, b.Qty, b.Price);
            }
            return c;
        }

        private double FloatPL(User u)
        {
            double pl = 0;
            foreach (Holding h in holds)
            {
                if (h.User == u.Name) pl += HoldPL(h);
            }
            return pl;
        }

        /// <summary>
        /// 订货按最新价计的盈亏
        /// </summary>
        private double HoldPL(Holding h)
        {
            double diff = (Latest(h.Offer.Code, Area(h.Offer.Place), h.Price) - h.Price) * Tons(h.Offer, h.Left);
            return h.Direction == "买入" ? diff : -diff;
        }

        /// <summary>
        /// 商品在地区的最新成交价，没有成交时为基准价
        /// </summary>
        private double Latest(string code, string area, double dflt)
        {
            Price p = FindPrice(code, area);
            double last = p == null ? dflt : p.Base;
            foreach (Deal d in deals)
            {
                if (d.Offer.Code == code && Area(d.Offer.Place) == area) last = d.Price;
            }
            return last;
        }

        #endregion

        #region 查找与格式

        private Offer NewOffer(string market, string owner, string dir, double qty, double price, string settle, string holdId)
        {
            Offer o = new Offer { Id = NextId(market == "竞价" ? "P" : "X"), Market = market, Owner = owner, Direction = dir, Qty = qty, Left = qty, Price = price, Settle = settle, HoldId = holdId, Time = DateTime.Now };
            offers.Add(o);
            return o;
        }

        /// <summary>
        /// 未成交完、未撤销的报盘(market、owner 为 null 时不限)
        /// </summary>
        private List<Offer> OpenOffers(string market, string owner)
        {
            List<Offer> list = new List<Offer>();
            foreach (Offer o in offers)
            {
                if (!o.Cancelled && o.Left > 0 && (market == null || o.Market == market) && (owner == null || o.Owner == owner)) list.Add(o);
            }
            return list;
        }

        private Offer FindOffer(string id, string market)
        {
            foreach (Offer o in OpenOffers(market, null))
            {
                if (o.Id == id) return o;
            }
            return null;
        }

        private Bid FindBid(string id)
        {
            foreach (Bid b in bids)
            {
                if (b.Id == id) return b;
            }
            return null;
        }

        private Holding FindHolding(User u, string id)
        {
            foreach (Holding h in holds)
            {
                if (h.Id == id && h.User == u.Name && h.Left > 0) return h;
            }
            return null;
        }

        private Goods FindGoods(string code)
        {
            foreach (Goods g in goods)
            {
                if (g.Code == code) return g;
            }
            return null;
        }

        private Price FindPrice(string code, string area)
        {
            foreach (Price p in prices)
            {
                if (p.Code == code && p.Area == area) return p;
            }
            return null;
        }

        private User FindUser(string name)
        {
            foreach (User u in users)
            {
                if (u.Name == name) return u;
            }
            return null;
        }

        private User Login(string name, string pass)
        {
            User u = FindUser(name);
            return u != null && u.Pass == pass ? u : null;
        }

        /// <summary>
        /// 指令末尾的 #用户#密码
        /// </summary>
        private User Login(string[] f)
        {
            return f.Length < 3 ? null : Login(f[f.Length - 2], f[f.Length - 1]);
        }

        private string Company(string user)
        {
            User u = FindUser(user);
            return u == null ? "" : u.CompanyName;
        }

        private static bool SameGoods(Offer a, Offer b)
        {
            return a.Code == b.Code && a.Category == b.Category && a.Place == b.Place;
        }

        private static string Opposite(string dir)
        {
            return dir == "买入" ? "卖出" : "买入";
        }

        private static string Area(string place)
        {
            return place.Length < 2 ? place : place.Substring(0, 2);
        }

        private static double Tons(Offer o, double qty)
        {
            return qty * Num(o.Unit);
        }

        private static double Amount(Offer o, double qty, double price)
        {
            return price * Tons(o, qty);
        }

        private string NextId(string prefix)
        {
            seq++;
            return prefix + seq.ToString("000000");
        }

        private static double Num(string s)
        {
            double d;
            return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : -1;
        }

        private static string N(double d)
        {
            return Math.Round(d, 2).ToString("0.##", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 报表的日期(yyyy-MM-dd)，不认识时为最小日期
        /// </summary>
        private static DateTime Day(string s)
        {
            DateTime d;
            if (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return d.Date;
            if (DateTime.TryParse(s, out d)) return d.Date;
            return DateTime.MinValue;
        }

        private static string Join(params string[] fields)
        {
            return String.Join("#", fields);
        }

        /// <summary>
        /// 一条记录：各项以#分隔，以@结尾
        /// </summary>
        private static string Rec(params string[] fields)
        {
            return Join(fields) + "@";
        }

        /// <summary>
        /// 读数据文件：跳过空行与;开头的注释，各项以 TAB 分隔
        /// </summary>
        private List<string[]> ReadData(string name)
        {
            List<string[]> list = new List<string[]>();
            foreach (string line in File.ReadAllLines(Path.Combine(dataDir, name), Encoding.UTF8))
            {
                if (line.Trim() == "" || line.StartsWith(";")) continue;
                list.Add(line.Split('\t'));
            }
            return list;
        }

        #endregion
    }

    /// <summary>
    /// 交易商
    /// </summary>
    class User
    {
        public string Name, Pass, CompanyCode, CompanyName, Mac = "";
        public double Opening, Bank;
    }

    /// <summary>
    /// 商品目录的一项
    /// </summary>
    class Goods
    {
        public string Category, TypeCode, Name, Model, Brand, Code;
    }

    /// <summary>
    /// 汇总行情的一行：商品在地区的基准价
    /// </summary>
    class Price
    {
        public string Code, Area;
        public double Base;
    }

    /// <summary>
    /// 报盘(委托)：竞价或协议
    /// </summary>
    class Offer
    {
        public string Id, Market, Owner, Direction, Settle, HoldId = "";
        public string Code, Category, TypeCode, Name, Model, Brand, Place, Date, Unit, Payment;
        public double Qty, Left, Price;
        public DateTime Time;
        public bool Cancelled;

        /// <summary>
        /// 行情中的代码：SJS + 5 位商品代码
        /// </summary>
        public string CodeName
        {
            get { return "SJS" + Code; }
        }

        public void SetGoods(Goods g)
        {
            Code = g.Code;
            Category = g.Category;
            TypeCode = g.TypeCode;
            Name = g.Name;
            Model = g.Model;
            Brand = g.Brand;
        }

        /// <summary>
        /// 转让挂单沿用原报盘的商品、交收地、交收日期、单位与支付方式
        /// </summary>
        public void CopyGoods(Offer o)
        {
            Code = o.Code;
            Category = o.Category;
            TypeCode = o.TypeCode;
            Name = o.Name;
            Model = o.Model;
            Brand = o.Brand;
            Place = o.Place;
            Date = o.Date;
            Unit = o.Unit;
            Payment = o.Payment;
        }
    }

    /// <summary>
    /// 对协议报盘的议价
    /// </summary>
    class Bid
    {
        public string Id, User, Direction, Status;
        public Offer Offer;
        public double Qty, Price;
        public bool Transfer;
        public DateTime Time;
    }

    /// <summary>
    /// 成交
    /// </summary>
    class Deal
    {
        public string Id, Buyer, Seller, BuyerSettle, SellerSettle;
        public Offer Offer;
        public double Qty, Price;
        public DateTime Time;
    }

    /// <summary>
    /// 订货(成交后持有的量)
    /// </summary>
    class Holding
    {
        public string Id, User, Direction;
        public Offer Offer;
        public Deal Deal;
        public double Qty, Left, Price;
        public DateTime Time;
    }

    /// <summary>
    /// 资金变动
    /// </summary>
    class Flow
    {
        public string User, Kind;
        public double Amount;
        public DateTime Time;
    }
}
