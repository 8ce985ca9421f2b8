/*
 * Receipt check reply; only a result of 1 counts as verified.
 */
using System;
using JALNEDOR.Json;

namespace JALNEDOR.Purchase4
{
	[Serializable]
	public class CheckReceiptJson : JsonBase
	{
		// 1: 検証成功
		public int result;
	}
}
