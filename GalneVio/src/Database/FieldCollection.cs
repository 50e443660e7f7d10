using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GalneVio.Database
{
    /// <summary>
    /// Keeps two parallel lists: the value at index i belongs to the expression at index i, and
    /// that pairing must hold in every method.
    /// </summary>
    public class FieldCollection
    {
        private List<String> FieldExpressionList = new List<string>();
        private List<String> FieldValueList = new List<string>();

        /// <summary>
        /// Общая численность данных, находящихся в группе
        /// </summary>
        public int Count
        {
            get
            {
                return FieldExpressionList.Count;
            }
        }

        /// <summary>
        /// Добавляет запись о выражениях и группа данных
        /// </summary>
        /// <param name="fieldExpression">Выражение поля</param>
        /// <param name="fieldValue">Данные поля</param>
        public void Add(String fieldExpression, String fieldValue)
        {
            // A repeated expression is ignored along with its value, so the first value added wins
            // and the lists stay the same length.
            if (!FieldExpressionList.Contains(fieldExpression))
            {
                FieldExpressionList.Add(fieldExpression);
                FieldValueList.Add(fieldValue);
            }
        }

        /// <summary>
        /// Список выражений полей запроса
        /// </summary>
        public String ExpressionListGet()
        {
            StringBuilder Command = new StringBuilder();

            foreach (String Expression in FieldExpressionList)
            {
                // Items are separated by a comma and a line break, e.g. "a,\r\nb"; an empty
                // collection gives an empty string.
                if (Command.Length > 0)
                    Command.AppendLine(",");
                Command.Append(Expression);
            }

            return Command.ToString();
        }

        /// <summary>
        /// Список значений запроса
        /// </summary>
        public String ValueListGet()
        {
            StringBuilder Command = new StringBuilder();

            foreach (String Value in FieldValueList)
            {
                // Values come out in the same order as ExpressionListGet, so the two lists line up
                // in an insert statement.
                if (Command.Length > 0)
                    Command.Append(", ");
                Command.Append(Value);
            }

            return Command.ToString();
        }

        /// <summary>
        /// Список пар "выражение=значение" для обновления полей в таблице базы данных
        /// </summary>
        public String ExpressionValueListGet()
        {
            StringBuilder Command = new StringBuilder();
            int x = 0;

            foreach (String Expression in FieldExpressionList)
            {
                // Each pair ends in a line break and the comma starts the next line:
                // "a=1\r\n,b=2\r\n".
                if (Command.Length > 0)
                    Command.Append(",");
                // Values are inserted exactly as given, so any quoting must already be part of
                // fieldValue.
                Command.AppendLine(Expression + "=" + FieldValueList[x]);
                x++;
            }

            return Command.ToString();
        }
    }
}
