// Stands in for the game's HTTP credit server and remote-config server: answers every path that
// CreditHttpHandler and CreditRemoteConfMgr call, from users, missions and records kept in memory
// (missions.json and remote_config.json beside it give the missions and the remote-config values).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading;

namespace CreditServer
{
	public class Server
	{
		public const string DEFAULT_SIGN_KEY = "YOUR_SIGN_KEY";

		// CreditResponseDataCode numbers
		const int CODE_OK = 0, CODE_ERR = 1, CODE_ERR_PARAM = 2, CODE_ERR_SIGN = 3, CODE_ERR_SERVER = 4,
			CODE_MISSION_GLOBAL_COUNT = 101, CODE_MISSION_DAILY_COUNT = 103, CODE_MISSION_BONUS_MAX = 107,
			CODE_MULTIPLY_TWICE = 201, CODE_MULTIPLY_UNSUPPORTED = 203, CODE_MULTIPLY_TOO_BIG = 204, CODE_MULTIPLY_ZERO_BONUS = 205;

		static readonly JsonSerializerOptions s_Json = new JsonSerializerOptions { IncludeFields = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		// missions.json: an id holding "{n}" stands for every n from..to; a staged mission also gets
		// "stage2_<id>".."stage<k+1>_<id>" with its bonus times stage_factors (the client's coin damping stages).
		class Mission
		{
			public string id, name, limit_type;
			public int limit, max_multiply = 1, from, to;
			public double bonus, bonus_max, cost;
			public bool support_client_control, staged;

			// a bonus the client does not set is also its own maximum
			public Mission Copy(string id, string name, double bonus)
			{
				var c = (Mission)MemberwiseClone();
				c.id = id;
				c.name = name;
				c.bonus = bonus;
				c.bonus_max = support_client_control ? bonus_max : bonus;
				return c;
			}
		}
		class WithdrawTier { public string id; public double amount; public int limit; public string text, description; }
		class WithdrawConf { public int today_exchange_rate; public List<WithdrawTier> missions; }
		class InviteConf { public int award, bound_award; }
		class Data { public double[] stage_factors; public List<Mission> missions; public WithdrawConf withdraw; public InviteConf invitation; }

		// The fields of these three are the answer's fields
		class User
		{
			public string id, name, avatar = "", device_id, wechat_openid = "", wechat_appid = "", wechat_bound_at = "";
			public int coin;
			public double cash;
			public bool has_withdrawn;
			public string installed_at, inviter_id = "", invitation_code;
		}
		class Record
		{
			public string id, user_id, mission_id, bonus_type = "coin";
			public double bonus;
			public int multiply;
			public string cost_type = "coin";
			public double cost;
			public string executed_at, multiply_at = "";
		}
		class Withdrawal
		{
			public string id, user_id;
			public double amount;
			public int coin;
			public string pay_remark, requested_day, withdraw_channel = "wechat";
			public int status;
		}
		class Invitation { public int id; public User inviter, invitee; public DateTime at; }

		public TextWriter log;
		public int port { get; private set; }
		public string url { get { return "http://127.0.0.1:" + port; } }

		readonly string m_SignKey;
		readonly object m_Lock = new object();
		readonly Data m_Data;
		readonly Dictionary<string, Mission> m_Missions = new Dictionary<string, Mission>();
		readonly Dictionary<string, string> m_RemoteConf;
		readonly int m_InviteCoinNeed;
		readonly Dictionary<string, Func<Dictionary<string, string>, object>> m_Routes;
		readonly List<User> m_Users = new List<User>();
		readonly List<Record> m_Records = new List<Record>();
		readonly List<Invitation> m_Invitations = new List<Invitation>();
		readonly List<Withdrawal> m_Withdrawals = new List<Withdrawal>();
		readonly Dictionary<string, string> m_Stored = new Dictionary<string, string>();
		readonly Random m_Random = new Random();
		HttpListener m_Listener;

		public Server(string signKey = DEFAULT_SIGN_KEY)
		{
			m_SignKey = signKey;
			string dir = AppContext.BaseDirectory;
			m_Data = JsonSerializer.Deserialize<Data>(File.ReadAllText(Path.Combine(dir, "missions.json")), s_Json);
			// each value as the client gets it: a string as it is, anything else as its JSON text
			m_RemoteConf = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(Path.Combine(dir, "remote_config.json")))
				.ToDictionary(p => p.Key, p => p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString() : JsonSerializer.Serialize(p.Value, s_Json));
			// an invitee counts as valid once he holds the coins that remote "invite_need" (count|coin) asks for
			m_InviteCoinNeed = int.Parse(m_RemoteConf["invite_need"].Split('|')[1]);
			foreach (var m in m_Data.missions)
			{
				for (int n = m.from; n <= Math.Max(m.from, m.to); n++)
				{
					var one = m.Copy(m.id.Replace("{n}", n.ToString()), m.name.Replace("{n}", n.ToString()), m.bonus);
					m_Missions[one.id] = one;
					for (int k = 0; m.staged && k < m_Data.stage_factors.Length; k++)
					{
						var stage = one.Copy("stage" + (k + 2) + "_" + one.id, one.name, Math.Round(one.bonus * m_Data.stage_factors[k]));
						m_Missions[stage.id] = stage;
					}
				}
			}
			m_Routes = new Dictionary<string, Func<Dictionary<string, string>, object>>
			{
				["/app_login/api/v1/register"] = q => Register(q, false),
				["/app_login/api/v1/register_by_sns"] = q => Register(q, true),
				["/app_login/api/v1/user_ranking"] = Ranking,
				["/app_login/api/v1/user_info"] = ForUser((q, u) => UserData(u, false)),
				["/app_login/api/v1/bind"] = ForUser(BindWechat),
				["/app_login/api/v1/store_data"] = ForUser(Store),
				["/mission/api/v1/get_info"] = ForUser((q, u) => Ok(m_Missions.Values.Select(m => new
				{
					m.id, m.name, m.limit_type, m.limit, bonus_type = "coin", m.bonus, m.bonus_max, cost_type = "coin", m.cost,
					support_multiply = m.max_multiply > 1, m.support_client_control, m.max_multiply
				}))),
				["/mission/api/v1/submit"] = ForUser(Submit),
				["/mission/api/v1/multiply"] = ForUser(Multiply),
				["/withdraw/api/v1/get_info"] = ForUser((q, u) => Ok(new
				{
					records = m_Withdrawals.Where(w => w.user_id == u.id), m_Data.withdraw.missions, m_Data.withdraw.today_exchange_rate
				})),
				["/withdraw/api/v1/request_withdraw"] = ForUser(RequestWithdraw),
				["/invitation/api/v1/bind_invitation_code"] = ForUser(BindInvite),
				["/invitation/api/v1/get_invitation_records"] = ForUser(InviteRecords),
			};
		}

		// a route that acts for the user that user_id names
		Func<Dictionary<string, string>, object> ForUser(Func<Dictionary<string, string>, User, object> route)
		{
			return q =>
			{
				var user = m_Users.Find(p => p.id == Get(q, "user_id"));
				return user == null ? Fail(CODE_ERR_PARAM, "用户不存在") : route(q, user);
			};
		}

		public void Start(int port)
		{
			this.port = port;
			var listener = m_Listener = new HttpListener();
			listener.Prefixes.Add(url + "/");
			listener.Start();
			new Thread(() =>
			{
				while (listener.IsListening)
				{
					HttpListenerContext ctx;
					try { ctx = listener.GetContext(); }
					catch (Exception) { break; }
					ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
				}
			}) { IsBackground = true }.Start();
		}

		public void Stop()
		{
			m_Listener?.Close();
			m_Listener = null;
		}

		public static int FreePort()
		{
			var l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int p = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return p;
		}

		void Handle(HttpListenerContext ctx)
		{
			string raw = ctx.Request.RawUrl ?? "/";
			int qi = raw.IndexOf('?');
			string path = qi < 0 ? raw : raw.Substring(0, qi);
			// the client escapes values form-style (UnityWebRequest.EscapeURL); sign is checked on the decoded values
			var q = new Dictionary<string, string>();
			foreach (var pair in (qi < 0 ? "" : raw.Substring(qi + 1)).Split('&', StringSplitOptions.RemoveEmptyEntries))
			{
				int e = pair.IndexOf('=');
				q[WebUtility.UrlDecode(e < 0 ? pair : pair.Substring(0, e))] = e < 0 ? "" : WebUtility.UrlDecode(pair.Substring(e + 1));
			}
			int status = 200;
			string type = "application/json; charset=utf-8", text;
			try
			{
				lock (m_Lock)
				{
					if (path == "/common/api/v1/health_check")
					{
						text = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
						type = "text/plain; charset=utf-8";
					}
					else if (path.StartsWith("/v1/kv/"))
					{
						text = Json(RemoteConf(path));
					}
					else
					{
						object answer = Answer(path, q);
						if (answer == null)
						{
							status = 404;
							answer = Fail(CODE_ERR, "not found");
						}
						text = Json(answer);
					}
				}
			}
			catch (FormatException)
			{
				text = Json(Fail(CODE_ERR_PARAM, "参数错误"));
			}
			catch (Exception e)
			{
				status = 500;
				text = Json(Fail(CODE_ERR_SERVER, e.Message));
			}
			log?.WriteLine(ctx.Request.HttpMethod + " " + path + " -> " + status + " " + (text.Length > 160 ? text.Substring(0, 160) + "…" : text));
			var bytes = Encoding.UTF8.GetBytes(text);
			try
			{
				ctx.Response.StatusCode = status;
				ctx.Response.ContentType = type;
				ctx.Response.ContentLength64 = bytes.Length;
				ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
				ctx.Response.Close();
			}
			catch (Exception)
			{
				// the client went away
			}
		}

		object Answer(string path, Dictionary<string, string> q)
		{
			if (!m_Routes.TryGetValue(path, out var route))
			{
				return null;
			}
			q.Remove("sign", out string sign);
			return sign == Sign(q) ? route(q) : Fail(CODE_ERR_SIGN, "签名错误");
		}

		// lowercase hex MD5 of signKey + "k1=v1&k2=v2" over the keys in order, sign itself left out
		string Sign(Dictionary<string, string> q)
		{
			var s = new StringBuilder(m_SignKey);
			foreach (var kv in q.OrderBy(p => p.Key, StringComparer.Ordinal))
			{
				s.Append(kv.Key).Append('=').Append(kv.Value).Append('&');
			}
			return Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(s.ToString().TrimEnd('&'))));
		}

		object Register(Dictionary<string, string> q, bool wechat)
		{
			string openId = wechat ? OpenId(q) : "";
			// a device (or a WeChat account) already known gets its user back
			var user = wechat ? m_Users.Find(p => p.wechat_openid == openId) : m_Users.Find(p => p.device_id == Get(q, "device_id"));
			if (user != null)
			{
				return UserData(user, false);
			}
			string code;
			do
			{
				code = new string(Enumerable.Range(0, 6).Select(_ => "ABCDEFGHJKLMNPQRSTUVWXYZ23456789"[m_Random.Next(32)]).ToArray());
			} while (m_Users.Exists(p => p.invitation_code == code));
			long.TryParse(Get(q, "installed_ts"), out long ms);
			user = new User
			{
				id = (100001 + m_Users.Count).ToString(),
				name = wechat ? "微信用户" : "游客",
				device_id = Get(q, "device_id"),
				coin = Int(q, "initial_coin", 0),
				installed_at = Stamp(ms > 0 ? DateTimeOffset.FromUnixTimeMilliseconds(ms).LocalDateTime : DateTime.Now),
				invitation_code = code,
			};
			m_Users.Add(user);
			if (wechat)
			{
				SetWechat(user, q, openId);
			}
			return UserData(user, true);
		}

		// The WeChat id comes from the OAuth code the client got (no WeChat server here to exchange it);
		// without a code the request is malformed
		static string OpenId(Dictionary<string, string> q)
		{
			string code = Get(q, "bind_code");
			if (code == "")
			{
				throw new FormatException("bind_code");
			}
			return "wx_" + code;
		}

		static void SetWechat(User user, Dictionary<string, string> q, string openId)
		{
			user.wechat_openid = openId;
			user.wechat_appid = Get(q, "app_id");
			user.wechat_bound_at = Stamp(DateTime.Now);
		}

		object BindWechat(Dictionary<string, string> q, User user)
		{
			string openId = OpenId(q);
			if (m_Users.Exists(p => p.wechat_openid == openId && p != user))
			{
				return Fail(CODE_ERR, "该微信已绑定其他账号");
			}
			SetWechat(user, q, openId);
			return UserData(user, false);
		}

		static object UserData(User user, bool isNew)
		{
			var node = JsonSerializer.SerializeToNode(user, s_Json).AsObject();
			node["is_new"] = isNew;
			return Ok(node);
		}

		object Ranking(Dictionary<string, string> q)
		{
			bool sns = Get(q, "ensure_sns") == "1", byCash = Get(q, "condition") == "cash";
			return Ok(m_Users.Where(p => !sns || p.wechat_openid != "")
				.OrderByDescending(p => byCash ? p.cash : p.coin)
				.Take(Int(q, "count", 50))
				.Select(p => new { p.id, p.name, p.avatar, p.coin, p.cash }));
		}

		object Submit(Dictionary<string, string> q, User user)
		{
			if (!m_Missions.TryGetValue(Get(q, "mission_id"), out var m))
			{
				return Fail(CODE_ERR_PARAM, "任务不存在");
			}
			string today = Stamp(DateTime.Now).Substring(0, 10);
			int done = m_Records.Count(r => r.user_id == user.id && r.mission_id == m.id && (m.limit_type != "daily" || r.executed_at.StartsWith(today)));
			if (m.limit > 0 && done >= m.limit)
			{
				return m.limit_type == "daily" ? Fail(CODE_MISSION_DAILY_COUNT, "当前奖励超出每日领取次数上限") : Fail(CODE_MISSION_GLOBAL_COUNT, "这个任务奖励已经领取过啦");
			}
			int multiple = Int(q, "multiple", 1);
			double bonus = m.support_client_control ? Int(q, "bonus", 0) : m.bonus;
			double cost = m.support_client_control ? Int(q, "cost", 0) : m.cost;
			if (bonus > m.bonus_max)
			{
				return Fail(CODE_MISSION_BONUS_MAX, "超出限额");
			}
			if (multiple < 1 || multiple > Math.Max(1, m.max_multiply))
			{
				return Fail(CODE_MULTIPLY_TOO_BIG, "翻倍倍数异常");
			}
			var record = new Record
			{
				id = (m_Records.Count + 1).ToString(), user_id = user.id, mission_id = m.id,
				bonus = bonus, multiply = multiple, cost = cost, executed_at = Stamp(DateTime.Now),
			};
			m_Records.Add(record);
			int delta = (int)(bonus * multiple - cost);
			user.coin += delta;
			return Ok(new
			{
				record, coin_delta = delta, cash_delta = 0, current_coin = user.coin, current_cash = user.cash,
				rest_count = m.limit > 0 ? m.limit - done - 1 : -1
			});
		}

		// credits the extra of a record once: bonus times (multiple - the multiple already paid)
		object Multiply(Dictionary<string, string> q, User user)
		{
			var record = m_Records.Find(r => r.id == Get(q, "record_id") && r.user_id == user.id && r.mission_id == Get(q, "mission_id"));
			if (record == null)
			{
				return Fail(CODE_ERR_PARAM, "参数错误");
			}
			var m = m_Missions[record.mission_id];
			int multiple = Int(q, "multiple", 2);
			if (record.multiply_at != "")
			{
				return Fail(CODE_MULTIPLY_TWICE, "已经翻倍过了");
			}
			if (m.max_multiply <= 1)
			{
				return Fail(CODE_MULTIPLY_UNSUPPORTED, "奖励不支持翻倍");
			}
			if (multiple <= record.multiply || multiple > m.max_multiply)
			{
				return Fail(CODE_MULTIPLY_TOO_BIG, "翻倍倍数异常");
			}
			if (record.bonus <= 0)
			{
				return Fail(CODE_MULTIPLY_ZERO_BONUS, "奖励为0,不可翻倍");
			}
			int delta = (int)(record.bonus * (multiple - record.multiply));
			record.multiply = multiple;
			record.multiply_at = Stamp(DateTime.Now);
			user.coin += delta;
			return Ok(new { record, coin_delta = delta, cash_delta = 0, current_coin = user.coin, current_cash = user.cash });
		}

		object RequestWithdraw(Dictionary<string, string> q, User user)
		{
			var tier = m_Data.withdraw.missions.Find(t => t.id == Get(q, "mission_id"));
			if (tier == null)
			{
				return Fail(CODE_ERR_PARAM, "提现档位不存在");
			}
			int need = (int)(tier.amount * m_Data.withdraw.today_exchange_rate);
			if (user.coin < need)
			{
				return Fail(CODE_ERR, "金币不足");
			}
			if (tier.limit > 0 && m_Withdrawals.Count(w => w.user_id == user.id && w.amount == tier.amount) >= tier.limit)
			{
				return Fail(CODE_ERR, "该档位提现次数已用完");
			}
			m_Withdrawals.Add(new Withdrawal
			{
				id = (m_Withdrawals.Count + 1).ToString(), user_id = user.id, amount = tier.amount, coin = need,
				pay_remark = Get(q, "pay_remark"), requested_day = Stamp(DateTime.Now).Substring(0, 10),
			});
			user.coin -= need;
			user.cash += tier.amount;
			user.has_withdrawn = true;
			return Ok(new { coin_delta = -need, cash_delta = tier.amount, current_coin = user.coin, current_cash = user.cash });
		}

		// the invitee gets award and the owner of the code bound_award
		object BindInvite(Dictionary<string, string> q, User user)
		{
			string code = Get(q, "code").Trim().ToUpperInvariant();
			if (code == "")
			{
				return Fail(CODE_ERR_PARAM, "邀请码不能为空");
			}
			var inviter = m_Users.Find(p => p.invitation_code == code);
			if (inviter == null)
			{
				return Fail(CODE_ERR, "邀请码不存在");
			}
			if (inviter == user)
			{
				return Fail(CODE_ERR, "不能填写自己的邀请码");
			}
			if (user.inviter_id != "")
			{
				return Fail(CODE_ERR, "已经填写过邀请码");
			}
			var conf = m_Data.invitation;
			user.inviter_id = inviter.id;
			user.coin += conf.award;
			inviter.coin += conf.bound_award;
			m_Invitations.Add(new Invitation { id = m_Invitations.Count + 1, inviter = inviter, invitee = user, at = DateTime.Now });
			return Ok(new { award_type = "coin", conf.award, current_coin = user.coin, current_cash = user.cash, user });
		}

		object InviteRecords(Dictionary<string, string> q, User user)
		{
			var mine = m_Invitations.Where(i => i.inviter == user).ToList();
			Func<Invitation, bool> isValid = i => i.invitee.coin >= m_InviteCoinNeed;
			int valid = mine.Count(isValid);
			double award = m_Data.invitation.bound_award;
			return Ok(new
			{
				total = mine.Count, valid, invalid = mine.Count - valid, bound = mine.Count,
				bound_coin = award * mine.Count, valid_coin = 0.0, page_index = 1, page_size = mine.Count,
				records = (Get(q, "with_detail") == "1" ? mine : new List<Invitation>()).Select(i => new
				{
					i.id, invitee_id = i.invitee.id, invitee_name = i.invitee.name, invitee_avatar = i.invitee.avatar,
					invited_day = Stamp(i.at).Substring(0, 10), invited_at = Stamp(i.at), status = isValid(i) ? 1 : 0,
					activity_id = "", bound_award_type = "coin", bound_award = award, valid_award_type = "coin", valid_award = 0.0
				})
			});
		}

		object Store(Dictionary<string, string> q, User user)
		{
			string key = user.id + "\n" + Get(q, "key");
			bool overwritten = m_Stored.ContainsKey(key);
			m_Stored[key] = Get(q, "value");
			return new { code = CODE_OK, msg = "操作成功", overwritten };
		}

		// /v1/kv/{app}/{channel}/{key}: the value of key in remote_config.json, as a string (JSON text for objects)
		object RemoteConf(string path)
		{
			var parts = path.Split('/');
			if (parts.Length != 6 || !m_RemoteConf.TryGetValue(parts[5], out var v))
			{
				return new { success = false, msg = "key not found", data = (object)null };
			}
			return new { success = true, msg = "ok", data = new { app = parts[3], k = parts[5], ns = parts[4], v } };
		}

		static string Get(Dictionary<string, string> q, string key)
		{
			return q.TryGetValue(key, out var v) ? v : "";
		}

		static int Int(Dictionary<string, string> q, string key, int missing)
		{
			return q.TryGetValue(key, out var v) ? int.Parse(v, CultureInfo.InvariantCulture) : missing;
		}

		static string Stamp(DateTime time)
		{
			return time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
		}

		static object Ok(object data)
		{
			return new { code = CODE_OK, msg = "操作成功", data };
		}

		static object Fail(int code, string msg)
		{
			return new { code, msg, data = (object)null };
		}

		static string Json(object value)
		{
			return JsonSerializer.Serialize(value, s_Json);
		}
	}
}
