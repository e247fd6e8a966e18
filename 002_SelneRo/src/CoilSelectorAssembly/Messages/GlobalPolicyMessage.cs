/*
 * Computes a moving average of a stream of doubles, using a ring buffer of recent inputs and a
 * parallel list of weights, in a mode picked by MicrofeedPublishedFeedType. ListInfo must run
 * first: it sets the mode and window length and sizes both lists. Until then they are empty, and
 * any push throws ArgumentOutOfRangeException. AddInfo and ViewInfo push a value through PopInfo,
 * and CompareInfo sums weights times slots from oldest to newest, then divides by a mode-specific
 * amount. For the four modes listed in m_ContextInvocation, the buffer has two slots and
 * CompareInfo writes each result back, so the next result blends the previous result with the new
 * input.
 */
using System;
using System.Collections.Generic;
using SelneRo.Candidates;
using SelneRo.States;
using System.Linq;
using CoilSelectorAssembly.Configurations;

namespace CoilSelectorAssembly.Messages
{
	public class GlobalPolicyMessage
	{
		MicrofeedPublishedFeedType interceptorInvocation;
		/// <summary>
		/// Window length L; ListInfo forces it to 1 for TaskContext.
		/// </summary>
		int _SchemaInvocation;
		/// <summary>
		/// Values pushed since the last ListInfo; StartInfo sets it to L, or to 1 for ConditionFeed
		/// and TemplateFeed.
		/// </summary>
		int _AlgoInvocation;
		/// <summary>
		/// Slot of the newest value; ListInfo sets it to n-1 so the first push wraps to slot 0.
		/// </summary>
		int _SystemInvocation;
		List<double> m_CollectionInvocation;
		List<double> m_DicInvocation;
		/// <summary>
		/// Modes whose results are written back into the buffer; AddInfo rejects them.
		/// </summary>
		List<MicrofeedPublishedFeedType> m_ContextInvocation;
		public GlobalPolicyMessage()
		{
			SelneRo.States.MockSerializerStatus.LoginTests();
			m_ContextInvocation = new List<MicrofeedPublishedFeedType>();
			m_ContextInvocation.Add(MicrofeedPublishedFeedType.ProtectProduct);
			m_ContextInvocation.Add(MicrofeedPublishedFeedType.PublishState);
			m_ContextInvocation.Add(MicrofeedPublishedFeedType.ConditionFeed);
			m_ContextInvocation.Add(MicrofeedPublishedFeedType.TemplateFeed);
			m_CollectionInvocation = new List<double>();
			m_DicInvocation = new List<double>();
		}
		private void PopInfo(double first)
		{
			// TaskContext keeps a running total in its single slot, so CompareInfo can divide by
			// the count.
			if (interceptorInvocation == MicrofeedPublishedFeedType.TaskContext)
			{
				m_CollectionInvocation[0] = m_CollectionInvocation[0] + first;
			}
			else
			{
				_SystemInvocation++;
				if (_SystemInvocation >= m_CollectionInvocation.Count)
				{
					_SystemInvocation = 0;
				}
				if (interceptorInvocation == MicrofeedPublishedFeedType.SplitMessage)
				{
					// SplitMessage stores squares; CompareInfo takes the square root of their
					// average, giving a root mean square.
					m_CollectionInvocation[_SystemInvocation] = first * first;
				}
				else
				{
					m_CollectionInvocation[_SystemInvocation] = first;
				}
			}
			_AlgoInvocation += 1;

			// For the feedback modes, weight 0 falls on the previous result and weight 1 on the
			// new input. With ProtectProduct and L=3, the third push gives (2*previous + x)/3.
			if (interceptorInvocation == MicrofeedPublishedFeedType.ProtectProduct)
			{
				m_DicInvocation[0] = Math.Min(_SchemaInvocation, _AlgoInvocation) - 1;
			}
			else if (interceptorInvocation == MicrofeedPublishedFeedType.PublishState)
			{
				m_DicInvocation[0] = Math.Floor(Convert.ToDouble(_AlgoInvocation) / _SchemaInvocation);
			}
			else if (interceptorInvocation == MicrofeedPublishedFeedType.ConditionFeed)
			{
				m_DicInvocation[1] = Math.Min(_SchemaInvocation, _AlgoInvocation - 1);
				m_DicInvocation[0] = _SchemaInvocation - m_DicInvocation[1];
			}
			else if (interceptorInvocation == MicrofeedPublishedFeedType.TemplateFeed)
			{
				m_DicInvocation[0] = Math.Min(_SchemaInvocation, _AlgoInvocation) - 1;
				m_DicInvocation[1] = _SchemaInvocation - m_DicInvocation[0];
			}
		}
		public void AddInfo(double asset)
		{
			// These modes need the slot to hold the previous result, and only CompareInfo writes
			// it, so they must be fed through ViewInfo.
			if (m_ContextInvocation.IndexOf(interceptorInvocation) >= 0)
			{
				throw new Exception(ImporterMessageConfig.InvokeGlobal(117024));
			}
			PopInfo(asset);
		}
		public double ViewInfo(double instance)
		{
			PopInfo(instance);
			return CompareInfo();
		}
		public double CompareInfo()
		{
			int i, numberOfLastPoints, ind;
			double rollingValue;
			// With nothing pushed, it returns the same EventTestStatus.WriteReg() value the slots
			// were filled with.
			if (_AlgoInvocation == 0)
			{
				rollingValue = EventTestStatus.WriteReg();
			}
			else
				if (_AlgoInvocation == 1)
			{
				rollingValue = m_CollectionInvocation[_SystemInvocation];
			}
			else
			{
				rollingValue = 0;
				numberOfLastPoints = Math.Min(_SchemaInvocation, _AlgoInvocation);
				// The walk starts just after the newest slot and wraps at min(L, count) or the
				// buffer length. Example with L=3 after two pushes: newest is slot 1, so the walk
				// is slot 0 then slot 1, and the loop stops back at 2.
				for (i = _SystemInvocation + 1, ind = 0; true; ind++)
				{
					if (i >= numberOfLastPoints || i >= m_CollectionInvocation.Count)
					{
						i = 0;
					}
					rollingValue = rollingValue + m_DicInvocation[ind] * m_CollectionInvocation[i];
					i += 1;
					if (i == _SystemInvocation + 1)
						break;
				}
				if (interceptorInvocation == MicrofeedPublishedFeedType.TaskContext)
				{
					rollingValue /= _AlgoInvocation;
				}
				else if (interceptorInvocation == MicrofeedPublishedFeedType.ContextTask)
				{
					// Weights run 1..n from oldest to newest, so for L=3 the divisor is 1+2+3=6;
					// n(n+1) is always even, so integer division is exact.
					rollingValue /= numberOfLastPoints * (numberOfLastPoints + 1) / 2;
				}
				else if (interceptorInvocation == MicrofeedPublishedFeedType.PublishState)
				{
					rollingValue /= m_DicInvocation[0] + 1;
				}
				else if (interceptorInvocation == MicrofeedPublishedFeedType.ConditionFeed || interceptorInvocation == MicrofeedPublishedFeedType.TemplateFeed)
				{
					rollingValue /= _SchemaInvocation;
				}
				else
				{
					rollingValue /= numberOfLastPoints;
				}
			}

			if (m_ContextInvocation.IndexOf(interceptorInvocation) >= 0)
			{
				m_CollectionInvocation[_SystemInvocation] = rollingValue;
			}
			else if (interceptorInvocation == MicrofeedPublishedFeedType.SplitMessage)
			{
				rollingValue = Math.Sqrt(rollingValue);
			}

			return rollingValue;
		}
		public void ListInfo(MicrofeedPublishedFeedType first, int offset_second)
		{
			// Each call resets the count and refills both lists, dropping all earlier history.
			interceptorInvocation = first;
			_SchemaInvocation = offset_second;
			int i, n;
			switch (first)
			{
				case MicrofeedPublishedFeedType.ProtectProduct: case MicrofeedPublishedFeedType.TemplateFeed:
				case MicrofeedPublishedFeedType.ConditionFeed: case MicrofeedPublishedFeedType.PublishState:
					n = 2;
					break;
				case MicrofeedPublishedFeedType.TaskContext:
					n = 1;
					_SchemaInvocation = 1;
					break;
				default:
					n = offset_second;
					break;
			}
			_SystemInvocation = n - 1;
			_AlgoInvocation = 0;
			m_CollectionInvocation.Clear();
			m_DicInvocation.Clear();
			if (first == MicrofeedPublishedFeedType.ContextTask)
			{
				for (i = 0; i < n; i++)
				{
					m_DicInvocation.Add(Convert.ToDouble(i + 1));
					m_CollectionInvocation.Add(EventTestStatus.WriteReg());
				}
			}
			else
			{
				// The weight of 1 is overwritten by PopInfo for the four feedback modes.
				for (i = 0; i < n; i++)
				{
					m_DicInvocation.Add(1);
					m_CollectionInvocation.Add(EventTestStatus.WriteReg());
				}
			}

			if (first == MicrofeedPublishedFeedType.TaskContext)
			{
				m_CollectionInvocation[0] = 0;
			}

		}

		/// <summary>
		/// Seeds every slot with one value, as if a full window had been seen; TaskContext throws
		/// because its slot holds a sum, not a value.
		/// </summary>
		public void StartInfo(double first)
		{
			if (interceptorInvocation == MicrofeedPublishedFeedType.TaskContext)
			{
				throw new Exception(ImporterMessageConfig.InvokeGlobal(117218));
			}
			if (interceptorInvocation == MicrofeedPublishedFeedType.SplitMessage)
			{
				for (int i = 0; i < m_CollectionInvocation.Count; i += 1)
				{
					m_CollectionInvocation[i] = first * first;
				}
			}
			else
			{
				for (int i = 0; i < m_CollectionInvocation.Count; i += 1)
				{
					m_CollectionInvocation[i] = first;
				}
			}

			switch (interceptorInvocation)
			{
				case MicrofeedPublishedFeedType.ConditionFeed:
				case MicrofeedPublishedFeedType.TemplateFeed:
					_AlgoInvocation = 1;
					break;
				default:
					_AlgoInvocation = _SchemaInvocation;
					break;
			}
		}
	}
}
