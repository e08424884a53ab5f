/*
 * Promotional items carry a type tag and turn themselves into bytes; MessageData holds text
 * encoded through Packet.CreateASCIIBytes866. Equality builds up in layers: the base compares
 * runtime class and tag, and the subclass adds its own field.
 */
namespace QuaneRen.Devices.Kiosks.KioskTerm {
	using System;

	internal abstract class PromoData {
		private PromoDataType promoDataType;

		public abstract byte[] GetBytes();

		public PromoData(PromoDataType promoDataType) {
			this.promoDataType = promoDataType;
		}

		public PromoDataType PromoDataType {
			get { return promoDataType; }
		}

		/// <summary>
		/// Equal only when both objects have the same runtime class and tag; subclasses call this
		/// first.
		/// </summary>
		public override bool Equals(object obj) {
			if (obj == null) {
				return false;
			}

			if (GetType() != obj.GetType()) {
				return false;
			}

			var item = (PromoData)obj;

			if (PromoDataType != item.PromoDataType) {
				return false;
			}

			return true;
		}

		/// <summary>
		/// object.Equals counts two nulls as equal and one null as unequal, otherwise calling the
		/// overridden Equals.
		/// </summary>
		public static bool operator == (PromoData obj1, PromoData obj2) {
			return object.Equals(obj1, obj2);
		}

		public static bool operator !=(PromoData obj1, PromoData obj2) {
			return !(obj1 == obj2);
		}

		public override int GetHashCode() {
			return promoDataType.GetHashCode();
		}
	}

	internal class MessageData : PromoData {
		private string message;

		public MessageData(string message)
			: base(PromoDataType.Message) {
			this.message = message;
		}

		public string Message {
			get { return message; }
		}

		public override byte[] GetBytes() {
			return Packet.CreateASCIIBytes866(message);
		}

		public override bool Equals(object obj) {
			if (!base.Equals(obj)) {
				return false;
			}

			// This cast cannot fail, because base.Equals returned true only for this exact runtime
			// type.
			var item = (MessageData)obj;

			if (Message != item.Message) {
				return false;
			}

			return true;
		}

		public static bool operator ==(MessageData obj1, MessageData obj2) {
			return object.Equals(obj1, obj2);
		}

		public static bool operator !=(MessageData obj1, MessageData obj2) {
			return !(obj1 == obj2);
		}

		/// <summary>
		/// Hashing only the message stays consistent with Equals, since equal items already share
		/// type and tag.
		/// </summary>
		public override int GetHashCode() {
			return message.GetHashCode();
		}
	}
}
