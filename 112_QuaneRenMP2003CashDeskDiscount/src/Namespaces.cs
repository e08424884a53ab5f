// A namespace that four condition nodes import with "using" but that holds no types.
namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser.ConditionNode.Conditions { }
