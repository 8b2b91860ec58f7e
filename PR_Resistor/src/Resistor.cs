/*
 * Models a resistor with a value, tolerance, series number and description, and keeps the numeric
 * value and its text form in step through StaticF.ResistorConvert. Setting Value formats the text
 * using the decimal separator, while setting sValue parses text into the number. The separator can
 * only be set in a constructor, so each constructor assigns it before Value.
 */
using System;
using PR_Function;

namespace PR_Resistor{
	public class Resistor : IComparable {//修改电阻为带单位的
    	private double m_Value = 0.0;
		private int m_Reihe;
		private string m_Description;
        private string m_StringValue = string.Empty;
      	private string m_DecimalSeperator;
		private double m_Toleranze;
		
		//构造器
		/// <summary>
		/// 创建电阻对象
		/// </summary>
		/// <param name="seperator"></param>
		public Resistor(string seperator)
		{		
			// Value stays 0 and the text stays empty until Value or sValue is set.
			DecimalSeperator = seperator;
		}
		
	    /// <summary>
		/// 电阻的构造器
		/// </summary>
		/// <param name="value">数值</param>
		/// <param name="toleranze">容差</param>
		/// <param name="reihe">所属系列</param>
	    /// <param name="seperator">十进分割符</param>
		public Resistor(double value, double toleranze, int reihe, string seperator) {
			// The separator must come first because the Value setter formats with it.
			DecimalSeperator = seperator;
		  	Value = value;
			Toleranze = toleranze;
		  	Reihe = reihe;
		  	Description = "";
	   	}
	    /// <summary>
	    /// 电阻拷贝
	    /// </summary>
	    /// <param name="resistor"></param>
	    public Resistor(Resistor resistor) {
	      if (resistor != null) {
			DecimalSeperator = resistor.DecimalSeperator;
			// Going through the Value setter rebuilds the text from the number rather than copying
			// the source's text.
			Value = resistor.Value;
			Toleranze = resistor.Toleranze;
			Reihe = resistor.Reihe;
			Description = resistor.Description;
	      } else {
	        throw new Exception("resistor is null");
	      }
	    }
    //属性
	    /// <summary>
	    /// 系列号
	    /// </summary>
		public int Reihe {
			get { return this.m_Reihe; }
			set { this.m_Reihe = value; }
		}
		/// <summary>
		/// 描述
		/// </summary>
		public string Description {
			get { return this.m_Description; }
			set { this.m_Description = value; }
		}
		/// <summary>
		/// 十进制分割符
		/// </summary>
		public string DecimalSeperator{
			get { return this.m_DecimalSeperator; }
			private set { this.m_DecimalSeperator = value; }
		}
		/// <summary>
		/// 数值
		/// </summary>
		public double Value { //设置值同时把字符串设置了
	      get { return m_Value; }
	      set {
	      	m_StringValue = StaticF.ResistorConvert(value, DecimalSeperator);
	        m_Value = value;
	      }
	    }
	    /// <summary>
	    /// string类型的电阻值，设置值同时把Value设置了
	    /// </summary>
		public string sValue {
	      get { return m_StringValue; }
	      set {
	        // The text is kept exactly as given, so ToString returns the caller's spelling, not a
	        // reformatted one.
	        m_Value = StaticF.ResistorConvert(value);
	        m_StringValue = value;
	      }
	    }
	    /// <summary>
	    /// 容差
	    /// </summary>
		public double Toleranze {
			get { return this.m_Toleranze; }
			set { this.m_Toleranze = value; }
		}
   		
	   	private int InternalCompare(Resistor resistor) {
			// Only the value is compared, so resistors with equal values but different tolerances
			// compare as 0.
			return Value.CompareTo(resistor.Value);
    }
	   	/// <summary>
	   	/// 重载ToString方法，用于返回电阻数值字面
	   	/// </summary>
	   	/// <returns></returns>
	   	public override string ToString()
		{
			return m_StringValue;
		}

		/// <summary>
		/// 重载CompareTo方法，用于对电阻列表的排序
		/// </summary>
		public int CompareTo( object obj ) {
			// A null argument fails this test and also throws.
			if ( obj is Resistor )
				return this.InternalCompare(obj as Resistor);
			else
				throw new ArgumentException("the object must be a resistor!");
		}
	}
  
}
