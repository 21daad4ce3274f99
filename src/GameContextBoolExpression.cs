/*
 * Parses one comparison into its two operand strings and its operator, then evaluates it on each
 * Value call. Any operand that is not an integer is read as an int pref through the shared
 * GameContext. Value reads the prefs afresh each time, so one parsed expression follows later
 * saves.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using jalriNor.Cs;

/// <summary>
/// A comparison such as "kill_count>=10"; each operand is a number or a key of GameContext.
/// </summary>
public class GameContextBoolExpression
{
    public List<string> values = new List<string>();
    /// <summary>
    /// Get fills it with the operands that are not integers; Value does not read it.
    /// </summary>
    public List<string> gameContextKeys = new List<string>();
    public string op;

    /// <summary>
    /// Throws a FormatException when condition is not one operand, an operator and another operand.
    /// </summary>
    public static GameContextBoolExpression Get(string condition)
    {
        // \w+ takes only letters, digits and underscores, so a signed number fails the match:
        // "x>-1" throws.
        Match match = Regex.Match(condition, @"^\s*(\w+)\s*(>=|<=|==|!=|>|<)\s*(\w+)\s*$");
        if (!match.Success)
        {
            throw new FormatException("Not a condition: " + condition);
        }
        GameContextBoolExpression expression = new GameContextBoolExpression();
        expression.op = match.Groups[2].Value;
        expression.values.Add(match.Groups[1].Value);
        expression.values.Add(match.Groups[3].Value);
        int number;
        foreach (string value in expression.values)
        {
            if (!int.TryParse(value, out number))
            {
                expression.gameContextKeys.Add(value);
            }
        }
        return expression;
    }

    public bool Value()
    {
        int left = Operand(values[0]);
        int right = Operand(values[1]);
        switch (op)
        {
            case ">=": return left >= right;
            case "<=": return left <= right;
            case ">": return left > right;
            case "<": return left < right;
            case "==": return left == right;
            default: return left != right;
        }
    }

    private static int Operand(string value)
    {
        int number;
        if (int.TryParse(value, out number))
        {
            return number;
        }
        // A key with nothing saved reads as 0, so "kill_count>=10" stays false until a count is
        // saved.
        return Singleton<GameContext>.Instance.GetKvPref<int>(value);
    }
}
