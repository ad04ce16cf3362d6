/*
 * Holds an integer code and a text message on an AdBase object; each value is stored and read back
 * through a get/set pair.
 */
using System;
using System.Runtime;
using UnityEngine;

namespace BeldeRio {
	public class LorvitorEvent : AdBase {
		
		private int code = 0;//广告返回的错误码
		private String message;//广告返回的错误消息

		public LorvitorEvent(){
		}

		public int getCode() {
			return code;
		}

		public void setCode(int value) {
			code = value;
		}

		/// <summary>
		/// Returns null until setMessage is called, since the field has no initializer.
		/// </summary>
		public String getMessage() {
			return message;
		}

		public void setMessage(String value) {
			message = value;
		}
	}
}
